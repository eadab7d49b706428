/*
 * Plain data classes for world-map fleet actions, planet war entries, summons counts and map
 * units, filled from protocol data and read by the map code. P_FleetAction_common reads its fields
 * as a two-leg trip. While finished is 0 the fleet goes from ori_pos to aim_pos, timed from
 * ts_start to ts_arrive. Once finished is 1, start and end swap so the return leg runs back to
 * ori_pos, timed from ts_arrive to ts_end. P_WorldUnitInfo turns a planet into the map cells it
 * covers, and InitPositions has to run before GetPositions or CheckInPosition see more than one
 * cell.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// World Action Number;
/// </summary>
public class P_FleetAction_common
{
    /// <summary>
    /// Cache for GetIdCode; -1 means it has not been computed yet.
    /// </summary>
    private int idCode = -1;

    public string atk_uname;
    public int id;
    public int b_type;
    public int ori_pos;
    public int aim_pos;
    public int ts_start;
    public int ts_end;
    public int ts_arrive;
    public string ship_ids;
    public int finished;
    public int atk_state;

    public int uid_atk;
    public int uid_def;
    public int gtid;

    public int GetState()
    {
        return atk_state;
    }

    /// <summary>
    /// Copies every public field but leaves idCode at -1, so the copy computes its own code from
    /// its id and b_type.
    /// </summary>
    public P_FleetAction_common Clone()
    {
        return new P_FleetAction_common()
        {
            atk_uname = atk_uname,
            id = id,
            b_type = b_type,
            ori_pos = ori_pos,
            aim_pos = aim_pos,
            ts_start = ts_start,
            ts_end = ts_end,
            ts_arrive = ts_arrive,
            ship_ids = ship_ids,
            finished = finished,
            atk_state = atk_state,
            uid_atk = uid_atk,
            uid_def = uid_def,
            gtid = gtid
        };
    }

    public string GetShips()
    {
        return ship_ids;
    }

    public int GetTgtUid()
    {
        return uid_def;
    }

    public int GetUid()
    {
        return uid_atk;
    }

    public int GetBattleType()
    {
        return b_type;// 0:re; 1:att; 2:help; 6 out; 98,100:spy
    }

    public int GetEndCid()
    {
        // Example: ori_pos 5 and aim_pos 9 give end cell 9 on the way out and 5 once finished is
        // 1; GetStartCid mirrors this.
        if (finished == 1) { return ori_pos; }// 有回有去，返回
        return aim_pos;
    }
    public WorldVector2 GetEndPos()
    {
        return WorldPosition.PlanetId_to_WorldPos(GetEndCid());
    }
    public int GetStartTs()
    {
        // 有去才有回
        if(finished == 0) { return ts_start; }
        // After the fleet has arrived, the return leg starts at the arrival time.
        return ts_arrive;
    }

    public int GetCreateTs()
    {
        return ts_start;
    }

    /// <summary>
    /// The first branch applies only to an unfinished action whose times are strictly ordered start
    /// &lt; arrive &lt; end. With start 100, arrive 160 and end 220 it gives 160 while finished is
    /// 0, and 220 once it is 1. Otherwise the later of ts_arrive and ts_end is used.
    /// </summary>
    public int GetReachTs()
    {
        // 目前到达时间，对不开战的出兵，将 舰队返回时间修正为 出兵时间+1秒
        if (GetStu() < 1 && ts_end > ts_arrive && ts_arrive > ts_start)
        {
            return ts_arrive;
        }
        return Math.Max(ts_arrive, ts_end);
    }

    public int GetEndTs()
    {
        // Types 98, 99 and 101 end at ts_end whatever finished holds; _WorldFleetControl drops a
        // fleet once this time is behind the server clock.
        switch (b_type)
        {
            case 98: return ts_end;//以下为特例
            case 99: return ts_end;
            case 101: return ts_end;
            default: break;
        }

        // 判断舰队是否已返回
        if (finished == 0) { return ts_arrive; }
        // atk_state(先赋值是从target操作而来, 数据错误，使用isFinised代替,返回返回时间，将在world删除此舰队)
        return ts_end;
    }

    public int GetId()
    {
        return id;
    }

    public int GetIdCode()
    {
        // 为了效率
        if (idCode == -1)
        {
            // Cached after first use, so changing id or b_type later does not update it. This
            // assumes b_type is below 1000: id 12 with type 1 gives 12001, and type 100 gives
            // 12100, which stays apart from id 13.
            idCode = id * 1000 + b_type;
        }
        return idCode;
    }

    public int GetStartCid()
    {
        // Reversed for the return leg: with finished 1 the trip starts at aim_pos.
        if (finished==1) { return aim_pos; }
        return ori_pos;
    }
    public WorldVector2 GetStartPos()
    {
        return WorldPosition.PlanetId_to_WorldPos(GetStartCid());
    }

    public int GetStu()
    {
        return finished;
    }

    public void SetShips(string shipIds)
    {
        ship_ids = shipIds;
    }
}

// 兼容旧版victory悬赏封印
public class P_PlanetWarInfo
{
    public int gtid;
    public string tname;
    public int uid;
    public int ori_pos;
    public int aim_pos;
    public int state; // 在守 1, 被打 0
    public int end_ts;
    public int create_ts;
    public int stat; // no use 
    public int g_type; // 3001: 悬赏 4001:封印
    public int def_state; // 是否开启防守 0:关, 1:开
    public int add_type;
    // PlanetInfo
    public int planet_id;
    public int land_lv;
    public int land_type;
    public string planet_name;
    public string planet_name2;

    public int atk_ship_num; // 进攻舰船
    public int def_ship_num; // 防守舰船
    public int atk_soldier; // 进攻士兵
    public int def_soldier; // 防守士兵
    public int atk_send_help; // 进攻增援
    public int def_send_help; // 防守增援

    //-----------优化类中类,用于scripts--------------
    // 设置target
    P_WorldUnitInfo_sim _tgt;
    /// <summary>
    /// Built once on first call from the planet fields; later changes to land_lv, planet_name and
    /// the rest are not copied into the cached object.
    /// </summary>
    public P_WorldUnitInfo_sim _target()
    {
        if (_tgt == null)
        {
            _tgt = new P_WorldUnitInfo_sim();
            _tgt.land_lv = land_lv;
            _tgt.land_type = land_type;
            _tgt.planet_id = planet_id;
            _tgt.planet_name = planet_name;
            _tgt.planet_name2 = planet_name2;
        }
        return _tgt;
    }
}

/// <summary>
/// 召唤信息 P_SummonsInfo
/// </summary>
public class P_SummonsInfo
{
    //次数数据
    public int max_players;     //可召唤次数
    public int do_count;        //已召唤次数
    public int max_times;       //最大召唤数
    public int do_free_count;   //免费召唤次数
    //召唤消耗
    public string cost_items;
}

/// <summary>
/// P_WorldUnitInfo
/// </summary>
public class P_WorldUnitInfo
{
    // 原始数据结构 --------------------------
    public string area_name;
    public string atk_state;
    public int planet_id;
    public string planet_name;
    public string planet_name2;
    public int cqr_uid;
    public int cur_help_count;
    public int g_count;
    public string in_res_uname;
    public int is_battle;           //is_under_atk,
    public int is_def;              //BELIEF
    public int is_defeat;
    public int is_under_atk;        // ATTACK
    public int land_lv;
    public int land_type;
    public int max_help_hero;
    public int pos_x;
    public int pos_y;
    public int protect_ts;          // 保护期cd
    public long longProtectTime;    //long版保护期CD
    public int res_count;
    public int sms_count;
    public int sms_ets;
    public int sms_sts;
    public int state;
    public int uchief;
    public int upeople;
    public int upower;
    //--------------------------

    private WorldVector2 pos = new WorldVector2();
    /// <summary>
    /// Writes pos_x and pos_y into one shared WorldVector2 and returns it, so every caller gets the
    /// same instance, rewritten on each call.
    /// </summary>
    public WorldVector2 getPos() { pos.x = pos_x; pos.y = pos_y; return pos; }
    public PlanetType GetPlanetType()
    {
        return PlanetTypeID.GetPlanetType(land_type);
    }


    /// <summary>
    /// 位置信息，目前新方案占位7块
    /// NPC：7块
    /// 玩家：1块
    /// </summary>
    private int positionCount = 1;
    /// <summary>
    /// Filled by InitPositions, which appends without clearing; until it runs, positionCount stays
    /// 1 and CheckInPosition compares planet_id only.
    /// </summary>
    private List<WorldVector2> _myPositions = new List<WorldVector2>();
    public void InitPositions()
    {
        // NPC planets cover the centre cell plus six neighbouring offsets, 7 cells in all; the
        // first entry is the shared object that getPos rewrites.
        if (PlanetTypeID.GetPlanetType(land_type) == PlanetType.NPC)
        {
            WorldVector2 v = getPos();
            _myPositions.Add(v);
            _myPositions.Add(new WorldVector2(v.x + 1, v.y + 0));
            _myPositions.Add(new WorldVector2(v.x + 1, v.y - 1));
            _myPositions.Add(new WorldVector2(v.x + 0, v.y + 1));
            _myPositions.Add(new WorldVector2(v.x + 0, v.y - 1));
            _myPositions.Add(new WorldVector2(v.x - 1, v.y + 1));
            _myPositions.Add(new WorldVector2(v.x - 1, v.y + 0));
            positionCount = 7;
        }
        else
        {
            _myPositions.Add(getPos());
            positionCount = 1;
        }
    }
    public List<WorldVector2> GetPositions()
    {
        // Returns a new list holding the same WorldVector2 references, so callers can add or
        // remove entries without touching _myPositions.
        List<WorldVector2> li = new List<WorldVector2>();
        foreach (WorldVector2 _pos in _myPositions)
        {
            li.Add(_pos);
        }
        return li;
    }
    public int GetPositionCount()
    {
        return positionCount;
    }

    public string GetPlanetLvName()
    {
        // The format template goes through Lang.Get first; with it unchanged, land_lv 3 and
        // planet_name2 "Base" give "Lv.3 Base".
        return string.Format(Lang.Get("Lv.{0} {1}"), land_lv, planet_name2);
    }

    /// <summary>
    /// 检查指定坐标是否与当前城池数据匹配
    /// </summary>
    public bool CheckInPosition(int planetId)
    {
        // A single-cell unit matches on planet_id alone; a multi-cell unit converts each covered
        // cell to a planet id and matches any of them.
        if (positionCount == 1)
        {
            return this.planet_id == planetId;
        }
        else
        {
            for (int i = 0; i < _myPositions.Count; i++)
            {
                if (_myPositions[i].ToPlanetID() == planetId)
                {
                    return true;
                }
            }
            return false;
        }
    }
}

public class P_WorldUnitInfo_sim : IProtocolPostprocess
{
    public int ustate; //是否保护期内
    public int planet_id;
    public string planet_name;
    public string planet_name2;
    public int land_lv;
    public int land_type;
    public int left_ts; //结束时间倒计时
    public int pos_x;
    public int pos_y;
    public int rebel_mid;// robot.dat mid
    public string col_name; //资源集结的名字

    /// <summary>
    /// Derived from planet_id, not from pos_x and pos_y.
    /// </summary>
    public WorldVector2 getPos() { return WorldPosition.PlanetId_to_WorldPos(planet_id); }
    private WorldVector2 pos;
    //--------------------------
    public void OnToObject()
    {
        // Replaces both names in place with the result of Lang.TranslateJsonString.
        planet_name = Lang.TranslateJsonString(planet_name);
        planet_name2 = Lang.TranslateJsonString(planet_name2);
    }
}

public class P_Res_all_info
{
    public List<P_WorldUnitInfo_sim> ResList;
    public List<P_WorldUnitInfo_sim> AllPirateList;
    public List<P_WorldUnitInfo_sim> AllStoneList;
}

public class P_Current_RebelPos
{
    public int cur_rebel;   // 当前叛军坐标
    public int next_rebel;  // 下次叛军坐标
}
