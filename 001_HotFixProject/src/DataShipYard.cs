using System.Collections.Generic;

/// <summary>
/// Guard port config by port level (cfg_lv_yard); the port is the ShipYard building.
/// </summary>
public class DataShipYard
{
    Dictionary<int, cfg_lv_yard> _data = new Dictionary<int, cfg_lv_yard>();

    public void Init(Dictionary<int, cfg_lv_yard> data)
    {
        _data = data;
    }

    static int YardLv()
    {
        return Uinfo.Instance.Building.GetBuildingLv(BuildingTypes.ShipYard);
    }

    cfg_lv_yard Current()
    {
        cfg_lv_yard row;
        if (!_data.TryGetValue(YardLv(), out row))
        {
            throw new KeyNotFoundException("can't find cfg_lv_yard, lv = " + YardLv());
        }
        return row;
    }

    /// <summary>
    /// Guards the port holds at its level now.
    /// </summary>
    public int GetShipMonstMax()
    {
        return Current().monst_max;
    }

    /// <summary>
    /// True when a higher port level holds more guards.
    /// </summary>
    public bool CanGetMoreMonst()
    {
        return GetNextMonstUnlockLv() > 0;
    }

    /// <summary>
    /// Lowest port level that holds more guards than now; 0 when none does.
    /// </summary>
    public int GetNextMonstUnlockLv()
    {
        int cur = GetShipMonstMax();
        int next = 0;
        foreach (var row in _data.Values)
        {
            if (row.monst_max > cur && (next == 0 || row.lv < next))
            {
                next = row.lv;
            }
        }
        return next;
    }

    public int GetLvUpCost()
    {
        return Current().lvup_cost;
    }

    /// <summary>
    /// Cost of repairing a guard ("id|count").
    /// </summary>
    public P_Item GetRepairCost()
    {
        P_Item[] items = GlobalUtils.ParseItem(Current().repair_cost);
        return items.Length > 0 ? items[0] : new P_Item();
    }

    /// <summary>
    /// A guard can be upgraded while its level is below the port's cap and its quality does not exceed the port's.
    /// </summary>
    public bool ShipMonstCanUpgrade(int shipLv, int qua)
    {
        var row = Current();
        return shipLv < row.monst_lv_max && qua <= row.monst_qua_max;
    }
}
