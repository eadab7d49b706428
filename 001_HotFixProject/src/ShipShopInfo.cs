using System;
using System.Collections.Generic;

/// <summary>
/// 舰船商店 (ship factory): the lower and senior draw pools and the unlock progress of the next pool.
/// </summary>
[Serializable]
public class ShipShopInfo : UniqueModule
{
    /// <summary>
    /// Reply of getShipShopInfo.
    /// </summary>
    public class P_ShipShop
    {
        public List<ShipShopData> pools;
        public int lower_id;
        public int senior_id;
        public int next_id;     // pool being unlocked, 0 = none
        public int lock_pro;    // unlock progress × 100000
    }

    public Dictionary<int, ShipShopData> DataDict { get; private set; }
    public int lowerId { get; private set; }
    public int seniorId { get; private set; }
    private int _nextId;
    private int _lockPro;

    public ShipShopInfo()
    {
        DataDict = new Dictionary<int, ShipShopData>();
        lowerId = 1;
        seniorId = 2;
    }

    public void Refresh(Action callback)
    {
        Rpc.Send<P_ShipShop>("getShipShopInfo", null, data =>
        {
            var dict = new Dictionary<int, ShipShopData>();
            if (data.pools != null)
            {
                foreach (var p in data.pools)
                    dict[p.id] = p;
            }
            DataDict = dict;
            lowerId = data.lower_id;
            seniorId = data.senior_id;
            _nextId = data.next_id;
            _lockPro = data.lock_pro;
            EventCenter.Instance.ShipShopUpdate.Broadcast();
            if (callback != null)
                callback();
        });
    }

    public bool IsLowerAvailable()
    {
        ShipShopData d;
        return DataDict.TryGetValue(lowerId, out d) && (d.free || d.LeftTime <= 0 && d.drawFreeCount < 5);
    }

    /// <summary>
    /// The senior pool can be drawn for free, or with a ticket from the bag.
    /// </summary>
    public bool IsSeniorAvailable()
    {
        ShipShopData d;
        if (!DataDict.TryGetValue(seniorId, out d))
            return false;
        return d.free || Uinfo.Instance.Bag.GetItemCount(d.itemId) > 0;
    }

    public bool IsAvailable()
    {
        return IsLowerAvailable() || IsSeniorAvailable();
    }

    public string GetPrice1(int id)
    {
        ShipShopData d;
        return DataDict.TryGetValue(id, out d) ? d.price1.ToString() : "0";
    }

    public bool IsLockActive()
    {
        return _nextId > 0;
    }

    /// <summary>
    /// The pool being unlocked, or -1 when nothing is left to unlock.
    /// </summary>
    public int GetNextId()
    {
        return _nextId > 0 ? _nextId : -1;
    }

    public float GetLockPro()
    {
        return _lockPro;
    }
}
