/*
 * Client module for rebel dungeon stages. It fetches the player's rebel progress and per-stage
 * star states, runs attacks and sweeps, claims and buys ship parts, and serves constellation line
 * coordinates. RebelStatesInfo, keyed by stage mid, is the shared state: Refresh creates and fills
 * it, GetRebelStatesInfo updates a chosen range, and AtkDugeon edits the attacked entry after a
 * win. Refresh must therefore run before the other two. Stages the server leaves out are filled
 * with SetDefault entries, and constellation coordinates are parsed from fixed strings on first
 * lookup.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;

public class P_GetRebelReward : IProtocolPostprocess
{
    public List<P_Item3> get_items;
    public P_ShipInfo[] get_ships;
    public int get_first;
    public int get_second;
    public int cost_item;

    /// <summary>
    /// Pushes each non-empty ship in the reward into the temp store; nothing happens when get_ships
    /// or Uinfo.Instance is null.
    /// </summary>
    public void OnToObject()
    {
        if (get_ships != null && Uinfo.Instance != null)
        {//4.8增加判断if (get_ships != null)、Uinfo.Instance!=null 来避免空指针报错
            for (int i = 0; i < get_ships.Length; ++i)
            {
                P_ShipInfo p = get_ships[i];
                if (!p.IsEmpty())
                {
                    Uinfo.Instance.Temp.PushShipInfo(p);
                }
            }
        }
    }
}

public class StageInfo : UniqueModule
{
    public getUserRebelInfo_r RebelInfo { get; private set; }
    public Dictionary<int, P_Rebel_state> RebelStatesInfo { get; private set; }

    public void GetUserRebelInfo(Action<getUserRebelInfo_r> callback)
    {
        Rpc.SendWithTouchBlocking<getUserRebelInfo_r>("getUserRebelInfo", null, (data) =>
        {
            RebelInfo = data;
            // A non-positive next_rebel falls back to cur_rebel, so later code can read next_rebel
            // alone.
            if (RebelInfo.next_rebel <= 0)
            {
                RebelInfo.next_rebel = RebelInfo.cur_rebel;
            }
            if (callback != null) callback(RebelInfo);
        });
    }

    public void GetRebelStatesInfo(List<cfg_rebel_dungeon> stage_infos, Action<List<P_Rebel_state>> callback)
    {
        // Builds a comma-separated list of the stage mids, e.g. mids 5, 6, 7 give "5,6,7".
        // stage_infos must be non-empty, since Last() and [0] throw on an empty list.
        string mids = "";
        int endmid = stage_infos.Last().mid;
        int firstmid = stage_infos[0].mid;
        for (int i = 0; i < stage_infos.Count; i++)
        {
            if (i == 0)
            {
                mids = stage_infos[i].mid.ToString();
            }
            else
            {
                mids = mids + "," + stage_infos[i].mid;
            }
        }
        Rpc.Send<List<P_Rebel_state>>("getUserRebelStarInfo", Json.ToJsonString(mids), (data) =>
        {
            List<P_Rebel_state> temp = new List<P_Rebel_state>();
            foreach (P_Rebel_state p in data)
            {
                // RebelStatesInfo must already exist from Refresh; newer results replace stored
                // entries by mid.
                if (RebelStatesInfo.ContainsKey(p.mid))
                    RebelStatesInfo[p.mid] = p;
                else
                    RebelStatesInfo.Add(p.mid, p);
                temp.Add(p);
            }
            // 赋默认值
            if (data.Count < (endmid - firstmid + 1))
            {
                // Assumes the stages form a contiguous mid range and the server returns the first
                // ones, so defaults start right after them. For example, firstmid 5, endmid 9 and
                // two results give defaults for 7, 8 and 9. Unlike Refresh, these defaults
                // overwrite any entry already stored.
                for (int i = firstmid + data.Count; i <= endmid; ++i)
                {
                    P_Rebel_state p = new P_Rebel_state();
                    p.SetDefault(i);
                    if (RebelStatesInfo.ContainsKey(i))
                        RebelStatesInfo[i] = p;
                    else
                        RebelStatesInfo.Add(i, p);
                    temp.Add(p);
                }
            }

            if (callback != null) callback(temp);
        }, true, false);
    }

    public void Refresh(Action callback)
    {
        GetUserRebelInfo((r) =>
        {
            int curMid = r.next_rebel;
            // Requests every stage from 1 up to six past next_rebel, capped at Cfg.Rebel.MaxMid.
            // For example, next_rebel 10 with MaxMid 12 gives 1..12, and next_rebel 3 gives 1..9.
            int endmid = (curMid + 6) >= Cfg.Rebel.MaxMid ? Cfg.Rebel.MaxMid : (curMid + 6);
            string mids = "";
            for (int i = 1; i <= endmid; i++)
            {
                if (i == 1)
                {
                    mids = i.ToString();
                }
                else
                {
                    mids = mids + "," + i;
                }
            }
            if (RebelStatesInfo == null)
            {
                RebelStatesInfo = new Dictionary<int, P_Rebel_state>();
            }
            Rpc.Send<List<P_Rebel_state>>("getUserRebelStarInfo", Json.ToJsonString(mids), (data) =>
            {
                foreach (P_Rebel_state p in data)
                {
                    if (RebelStatesInfo.ContainsKey(p.mid))
                        RebelStatesInfo[p.mid] = p;
                    else
                        RebelStatesInfo.Add(p.mid, p);
                }
                // Stages after the returned count get default entries only where nothing is stored
                // yet, so earlier data is kept.
                if (data.Count < endmid)
                {
                    for (int i = data.Count + 1; i <= endmid; ++i)
                    {
                        if (!RebelStatesInfo.ContainsKey(i))
                        {
                            P_Rebel_state p = new P_Rebel_state();
                            p.SetDefault(i);
                            RebelStatesInfo.Add(i, p);
                        }
                    }
                }
                if (callback != null) callback();
            }, true, false);
        });
    }

    /// <summary>
    /// 挑战
    /// </summary>
    /// <param name="mid"></param>
    /// <param name="callback"></param>
    public void AtkDugeon(int mid, Action<P_Battle, string> callback)
    {
        Rpc.SendWithTouchBlocking("atkDungeon", Json.ToJsonString(mid.ToString()), (data) =>
        {
            // The raw reply is an array: element 0 is the result code, and element 1 is the
            // payload on success or an error text on failure.
            if ((int)data[0] == (int)Rpc.RESULT_CODE.OK)
            {
                var r_win = (int)data[1]["win"];
                var r_battle = Rpc.ToObject<P_Battle>(data[1]["battle_report"]);
                var r_cost = (int)data[1]["tili_cost"];
                // Stamina is deducted on every successful request, win or lose.
                Uinfo.Instance.Player.AddTili(-r_cost);
                //INFO: 0.9 和原作一样 挑战失败也拿数据
                if (r_win == (int)Rpc.WIN_CODE.WIN)
                {
                    //胜利才修改星级
                    RebelStatesInfo[mid].star = r_battle.star;
                    // Star and win count change only on a win. The indexer throws if mid has no
                    // entry loaded by Refresh or GetRebelStatesInfo.
                    RebelStatesInfo[mid].win_count++;
                    DialogManager.GetInstanceOfDialog<_D_Stages>().Refresh(mid);
                }
                // The ship yard is refreshed after every successful attack, win or lose.
                Uinfo.Instance.ShipYard.Refresh(null);
                if (callback != null) callback(r_battle, data[1]["prize"].ToString());
            }
            else
            {
              
                // On failure the pending battle entry is cancelled and the translated server
                // message is shown.
                EventCenter.Instance.CancelEnterBattle.Broadcast();
                Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
            }
            // Set on both the success and the failure path.
            _GameSceneManager.Instance.CanShowPlayerLvUpMessage = true;
        });
    }

    /// <summary>
    /// Reply of sweepDungeon, passed to the caller unchanged; nothing here deducts stamina or
    /// grants the prize.
    /// </summary>
    public class P_sweepDungeon
    {
        public int tili_cost;
        public string prize;
        public List<P_ShipFightingInfo> ship_info;
    }

    public void SweepDugeon(int mid, int count, Action<P_sweepDungeon> callback)
    {
        Rpc.SendWithTouchBlocking<P_sweepDungeon>("sweepDungeon", Json.ToJsonString(mid.ToString(), count), (data) =>
        {
            if (callback != null) callback(data);
        });
    }

    //领取战舰部件
    public void GetRebelShip(int mid, Action<P_GetRebelReward> callback)
    {
        Rpc.SendWithTouchBlocking<P_GetRebelReward>("getRebelShip", Json.ToJsonString(mid), (data) =>
        {
            // Deducts cost_item of item id 34, then adds every returned item. This differs from
            // GetRebelPaper only in the request name and in passing true as the last AddItem
            // argument.
            Uinfo.Instance.AddItem(34, -data.cost_item, false);
            List<P_Item3> items = data.get_items;
            foreach (P_Item3 it in items)
            {
                Uinfo.Instance.AddItem(it.itemid, it.count, true);
            }
            if (callback != null)
                callback(data);
        });
    }

    //领取纸筒
    public void GetRebelPaper(int mid, Action<P_GetRebelReward> callback)
    {
        Rpc.SendWithTouchBlocking<P_GetRebelReward>("getRebelEquip", Json.ToJsonString(mid), (data) =>
        {
            Uinfo.Instance.AddItem(34, -data.cost_item, false);
            List<P_Item3> items = data.get_items;
            foreach (P_Item3 it in items)
            {
                Uinfo.Instance.AddItem(it.itemid, it.count, false);
            }
            if (callback != null)
                callback(data);
        });
    }

    //购买战舰部件
    public void BuyShipSection(int count, Action<int> callback)
    {
        Rpc.SendWithTouchBlocking<int>("buyComponent", Json.ToJsonString(count), (cost) =>
        {
            // The server returns the cost: that amount is taken from item id 10, and count units
            // of item id 34 are added.
            Uinfo.Instance.AddItem(10, -cost, false);
            Uinfo.Instance.AddItem(34, count, false);
            MessageManager.Show(Lang.Get("购买成功"));
            EventCenter.Instance.RefreshShipSection.Broadcast();

            if (callback != null) callback(cost);
        });
    }

    #region 关卡星图
    private readonly Dictionary<int, List<List<Vector2>>> _starsPos = new Dictionary<int, List<List<Vector2>>>();
    /// <summary>
    /// One string per constellation: '|' separates line paths, spaces separate points, and each
    /// point is an integer "x,y" pair.
    /// </summary>
    private readonly string[] _posStr = new string[]
    {
        "-244,120 85,25 224,-45 245,-120",
        "-342,229 -93,-40 -35,-73 19,-98 123,-202 335,-347 343,-397|-197,396 -60,172 -14,39 -26,-11 11,-24 19,-98",
        "335,63 254,58 181,-145 133,-274|254,58 129,110 -112,238 -190,264 -250,273 -336,140 -319,53 -168,-11 181,-145",
        "-290,276 -135,87 -110,7 -110,-278|-110,7 -290,-148",
        "72,511 -43,483 -62,250 16,164 166,178 314,68|16,164 -288,-182 -313,-512 -158,-331 314,68",
        "184,494 192,309 144,170 4,138 -184,202|144,170 164,-34 245,-174 116,-386 48,-358 -32,-494|245,-174 0,-94 -120,-190 -244,-406|4,138 0,-94",
        "-222,34 -132,75 -87,115 3,320 188,-135|3,320 223,165 188,-135 18,-240 13,-320",
        "-243,-96 -304,-156 -345,-201 -270,-276 -153,-291 -14,-156 4,-47 98,88 136,129 200,159 346,208 312,291|346,208 342,133 327,39",
        "-78,-287 -186,-265 -101,-210|-186,-265 -257,-167 -348,-14 -338,28 -244,118 -95,69 -33,108 -92,222 -53,261|-92,222 -127,225 -225,287|-95,69 -53,27 16,98 -33,108|16,98 109,135 161,271|109,135 152,50 132,-54 171,-93|152,50 239,17 239,47 349,115",
        "50,295 60,241 -47,-79 -113,-159 -163,-236 -180,-295 -110,-259 4,-235 107,-172 180,-139 180,-82 60,241",
        "272,385 25,206 -191,56 6,-48 168,-16|-191,56 -191,-62 -252,-84 -270,-138 -84,-385 -58,-270 78,-252 117,-288 232,-359",
        "-348,-385 -260,-452 -206,-375 12,-375 184,-372 348,-405 217,-274 110,-150 69,-63 -21,173 -52,274 -113,331 -86,408 -32,452 42,418 66,320 25,260 -52,274"
    };

    void InitStarPos()
    {
        _starsPos.Clear();
        for (int i = 0, len = _posStr.Length; i < len; i++)
        {
            // Keys are 1-based, so _posStr[0] becomes constellation 1.
            _starsPos.Add(i + 1, new List<List<Vector2>>());
            // 分解出每个路径线
            string pathSet = _posStr[i];
            string[] paths = pathSet.Split('|');

            for (int j = 0, jLen = paths.Length; j < jLen; j++)
            {
				var pathXYStr = paths[j];
				_starsPos[i + 1].Add(new List<Vector2>());
                // 分解出每个顶点坐标
                string[] pathXY = pathXYStr.Split(' ');
                foreach (var posStr in pathXY)
                {
                    // 分解出XY坐标
                    string[] posXY = posStr.Split(',');
                    // Each point goes into the path list just added; for example, the fourth
                    // string yields two paths of four and two points.
                    _starsPos[i + 1].Last().Add(new Vector2(int.Parse(posXY[0]), int.Parse(posXY[1])));
                }
            }
        }
    }

    public List<List<Vector2>> GetConstellationStarPos(int cid)
    {
        // Parses on first use; a cid outside 1 to the number of strings throws
        // KeyNotFoundException.
        if (_starsPos.Count == 0) InitStarPos();
        return _starsPos[cid];
    }
    #endregion
}
