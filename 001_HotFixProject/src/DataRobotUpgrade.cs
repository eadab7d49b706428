/*
 * Looks up robot upgrade rows by level with a linear scan of a list. GetData returns a blank
 * record rather than null when no row matches. The cost and level-requirement getters all read the
 * row for lv + 1.
 */
using System;
using System.Collections.Generic;

public class DataRobotUpgrade {
    List<cfg_lv_barr_upgrade> _data;

    public void Init(List<cfg_lv_barr_upgrade> data) {
        _data = data;
    }

    public cfg_lv_barr_upgrade GetData(int lv) {
        cfg_lv_barr_upgrade data = new cfg_lv_barr_upgrade();
        for (int i = 0; i < _data.Count; i++) {
            if (_data[i].lv == lv) {
                data = _data[i];
                break;
            }
        }

        // Any result with lv 0, whether a matched row or the blank record, has total_ts set to 300
        // before it is returned.
        if (data.lv == 0) {
            data.total_ts = 300;
            return data;
        } else {
            return data;
        }
    }

    /// <summary>
    /// Returns a blank record when no row exists for lv + 1.
    /// </summary>
    public cfg_lv_barr_upgrade GetNextLvData(int lv) {
        cfg_lv_barr_upgrade data = new cfg_lv_barr_upgrade();
        var nextlv = lv + 1;
        for (int i = 0; i < _data.Count; i++) {
            if (_data[i].lv == nextlv) {
                data = _data[i];
                break;
            }
        }
        return data;
    }

    public int GetMaxProduceTime(int lv) {
        if (GetData(lv) == null) { // Lv1的升级消耗
            return 300;
        }
        return GetData(lv).total_ts;
    }

    // 下一级所需消耗
    public int GetUpgradeCost(int lv) {
        // need_item is 'itemId|count': field 1 is the cost here, and GetUpgradeCostItem reads
        // field 0.
        int cost = int.Parse(GetData(lv + 1).need_item.Split('|')[1]);
        return cost;
    }

    // 下一级所需Item.Id
    public int GetUpgradeCostItem(int lv) {
        int cost = int.Parse(GetData(lv + 1).need_item.Split('|')[0]);
        return cost;
    }

    // 工厂等级 下一级所需等级
    public int GetUpgradeUlv(int lv) {
        return GetData(lv + 1).ulv;
    }

    public int GetTipLv(int lv) {
        return GetData(lv + 1).tip_ulv;
    }
}
