/*
 * Serves robot factory config from two tables. One is keyed by building level and holds caps,
 * speeds, times and free queues; the other is keyed by team index, starting at 1, and holds the
 * extra capacity and gold price of each added production team.
 */
using System;
using System.Collections.Generic;

public class DataRobotFactory {
    Dictionary<int, cfg_lv_barr> _data;
    Dictionary<int, cfg_lv_gold_barr> _data2;

    public void Init(Dictionary<int, cfg_lv_barr> data, Dictionary<int, cfg_lv_gold_barr> data2) {
        _data = data;
        _data2 = data2;
    }

    public int GetRobotCap(int buildingLv) {
        return GetData(buildingLv).barr_max;
    }

    public int GetRobotProduceSpeed(int buildingLv) {
        return GetData(buildingLv).barr_speed;
    }

    public cfg_lv_barr GetData(int buildingLv) {
        cfg_lv_barr data;
        _data.TryGetValue(buildingLv, out data);
        if (data == null) {
            throw new Exception("Can't get RobotFactoryData, buildingLv = " + buildingLv);
        }
        return data;
    }

    /// <summary>
    /// 从1队开始
    /// </summary>
    public int GetRobotCapByTeamNum(int addedProduceListNum) {
        // Sums g_add_max for teams 1 through addedProduceListNum, so 2 adds teams 1 and 2 and 0
        // returns 0; a missing index throws.
        int cap = 0;
        for (int i = 1; i <= addedProduceListNum; i++) { // 从1开始
            cap += _data2[i].g_add_max;
        }
        return cap;
    }

    public int GetRobotIncreaseCap(int addedProduceListNum) {
        // Returns the extra capacity of the next team, or 0 once Count teams have been added,
        // treating Count as the last team index.
        if (addedProduceListNum+1 <= _data2.Count) {
            return _data2[addedProduceListNum+1].g_add_max;
        } else {
            return 0;
        }
    }

    public int GetMaxProduceTime(int lv) {
        return GetData(lv).barr_time;
    }

    public bool CanAddProduceTeam(int lv) {
        // Returns true for every level; lv is not read.
        return true;
    }

    public int GetIncreaseTeamPrice(int teamIndex) {
        return GetTeamIncreaseData(teamIndex).need_gold;
    }

    cfg_lv_gold_barr GetTeamIncreaseData(int teamIndex) {
        cfg_lv_gold_barr data;
        _data2.TryGetValue(teamIndex, out data);
        if (data == null) {
            throw new Exception("can't find the data of cfg_lv_barr_gold, teamIndex = " + teamIndex);
        }
        return data;
    }

    public int GetMaxTeamIncreaseCount() {
        return _data2.Count;
    }

    /// <summary>
    /// 工厂等级 免费队列保护
    /// </summary>
    public int GetFreeTeamCount(int lv) {
        return GetData(lv).free_queue;
    }
}
