/*
 * Holds the player's building list and answers lookups by building position. Refresh replaces the
 * list from the server, sorted by auto_seq, and CreateEmpty provides an empty list before that.
 * The setters edit cached entries in place. GetFirstOrderBuildingPos scans the entries against
 * config and the construction queue to pick the next building to upgrade. The two free speed-up
 * calls send the same request and differ only in the event they broadcast.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

[Serializable]
public class BuildingInfo : UniqueModule
{
    public List<P_BuildingInfo> Infos { get; private set; }

    public P_BuildingInfo GetBuildingInfo(int buildingPos)
    {
        // Throws rather than returning null when no entry has this position. Callers unsure of a
        // position can use IsBuildingUnlock or IsBuildingActive, which return false instead.
        P_BuildingInfo p = Infos.FirstOrDefault(t => buildingPos == t.building_pos);
        
        if (p == null)
        {
            throw new Exception("Can't find buildingInfo, buildingPos = " + buildingPos);
        }
        return p;
    }

    public int GetMainLv()
    {
        // Throws through GetBuildingInfo if position 10 is absent from the list.
        return GetBuildingInfo(10).building_level;
    }

    public int GetBuildingLv(int buildingPos)
    {
        return GetBuildingInfo(buildingPos).building_level;
    }

    public void Refresh(Action onFinish)
    {
        Rpc.Send<List<P_BuildingInfo>>("getBuildingInfo", null, (data) =>
        {
            Infos = data;
            // Sorting ascending by auto_seq fixes the order that later scans of Infos see.
            Infos.Sort((left, right) =>
            {
                return left.auto_seq.CompareTo(right.auto_seq);
            });

            if (onFinish != null)
            {
                onFinish();
            }
        });
    }

    public void SetBuildingLv(int buildingPos, int lv)
    {
        P_BuildingInfo p = GetBuildingInfo(buildingPos);
        p.building_level = lv;
    }

    public void SetBuildingUnlock(int buildingPos)
    {
        P_BuildingInfo p = GetBuildingInfo(buildingPos);
        p.is_unlock = 1;
    }

    /// <summary>
    /// 建筑完成第一次建设
    /// </summary>
    /// <param name="buildingPos"></param>
    public void OnFirstConstruction(int buildingPos)
    {
        P_BuildingInfo p = GetBuildingInfo(buildingPos);
        p.building_level = 1;
    }

    public bool IsBuildingUnlock(int buildingPos)
    {
        var info = Infos.FirstOrDefault(t => buildingPos == t.building_pos);
        if (info == null) return false;
        return info.is_unlock == 1;
    }

    public bool IsBuildingActive(int buildingPos)
    {
        var info = Infos.FirstOrDefault(t => buildingPos == t.building_pos);
        if (info == null) return false;
        return info.is_unlock == 1 && info.building_level > 0;
    }

    /// <summary>
    /// 获取优先升级建筑
    /// </summary>
    public int GetFirstOrderBuildingPos()
    {
        // The 9999 starting values let the first qualifying building win. If none qualifies, 9999
        // is returned as the position.
        int orderSeq = 9999;
        int orderBuildingLv = 9999;
        int orderBuildingType = 9999;
        int orderBuildingPos = 9999;

        foreach (var info in Infos)
        {
            // Skips buildings whose type can't level up, buildings at max level, buildings already
            // in the build queue, and buildings with no config for their current level.
            if (!Cfg.Building.CanLvUp(info.building_type))
            {
                continue;
            }

            if (Cfg.Building.ReachMaxLv(info.building_type, info.building_level))
            {
                continue;
            }

            if (Uinfo.Instance.BuildingTeam.IsConstructing(info.building_pos))
            {
                continue;
            }

            cfg_lv_building c = Cfg.Building.GetData( info.building_type, info.building_level);
            if (c == null)
            {
                continue;
            }

            // Ties are broken by lower config auto_seq, then lower level, then lower type, then
            // lower position. For example, with two equal seqs at levels 3 and 5, the level 3
            // building wins.
            bool takePriority = false;
            if (orderSeq > c.auto_seq)
            {
                takePriority = true;
            }
            else if (orderSeq == c.auto_seq && orderBuildingLv > info.building_level)
            {
                takePriority = true;
            }
            else if (orderSeq == c.auto_seq && orderBuildingLv == info.building_level && orderBuildingType > info.building_type)
            {
                takePriority = true;
            }
            else if (orderSeq == c.auto_seq && orderBuildingLv == info.building_level && orderBuildingType == info.building_type && orderBuildingPos > info.building_pos)
            {
                takePriority = true;
            }

            if (takePriority)
            {
                orderSeq = c.auto_seq;
                orderBuildingLv = c.building_level;
                orderBuildingType = info.building_type;
                orderBuildingPos = info.building_pos;
            }
        }

        return orderBuildingPos;
    }

    public void CreateEmpty()
    {
        // Makes Infos non-null before Refresh has run, with room for 128 entries.
        Infos = new List<P_BuildingInfo>(128);
    }


    public void BuildSpeedUpTechFree(P_BuildingTeamInfo teaInfo, Action callback)
    {
        Rpc.SendWithTouchBlocking<List<P_BuildingTeamInfo>>("BuildingLvUpNowFree", Json.ToJsonString(teaInfo.team_id), (data) =>
        {
            // The server returns the whole team list, and BuildingTeam.OnRefresh raises start and
            // finish events from it before the speed-up event fires.
            Uinfo.Instance.BuildingTeam.OnRefresh(data);
            EventCenter.Instance.BuildTechSpeedUp.Broadcast(teaInfo.building_pos);

            if (callback != null)
            {
                callback();
            }
        });
    }

    public void BuildSpeedUpOtherFree(P_BuildingTeamInfo btninfo, Action callback)
    {
        Rpc.SendWithTouchBlocking<List<P_BuildingTeamInfo>>("BuildingLvUpNowFree", Json.ToJsonString(btninfo.team_id), (data) =>
        {
            Uinfo.Instance.BuildingTeam.OnRefresh(data);
            EventCenter.Instance.BuildOtherSpeedUp.Broadcast(btninfo.building_pos);

            if (callback != null)
            {
                callback();
            }
        });
    }
}
