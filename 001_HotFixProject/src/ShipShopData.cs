using System;

/// <summary>
/// One ship draw pool of the ship shop (reply of getShipShopInfo).
/// </summary>
[Serializable]
public class ShipShopData
{
    public int id;              // cfg_ship_display id
    public int itemId;          // draw ticket item
    public bool free;           // a free draw is ready
    public int drawFreeCount;   // free draws used today
    public int price1;          // gold for one draw
    public long free_ts;        // when the next free draw is ready

    /// <summary>
    /// Seconds until the next free draw (negative once it is ready).
    /// </summary>
    public long LeftTime
    {
        get { return free_ts - TimeManager.ServerTimestamp; }
    }
}
