using System;
using System.Collections.Generic;

/// <summary>
/// Holds ships, equips and radars that a reply carried (OnToObject) until the matching item is
/// added (ShipYardInfo.AddShip, AddEquip, RadarInfo.AddRadar), which pops them.
/// </summary>
[Serializable]
public class TempInfo : UniqueModule
{
    private readonly Dictionary<int, Queue<P_ShipInfo>> _ships = new Dictionary<int, Queue<P_ShipInfo>>();
    private readonly Dictionary<int, Queue<P_ShipEquip>> _equips = new Dictionary<int, Queue<P_ShipEquip>>();
    private readonly Dictionary<int, Queue<P_RadarInfo>> _radars = new Dictionary<int, Queue<P_RadarInfo>>();

    private static void Push<T>(Dictionary<int, Queue<T>> dict, int key, T value)
    {
        Queue<T> q;
        if (!dict.TryGetValue(key, out q))
        {
            q = new Queue<T>();
            dict.Add(key, q);
        }
        q.Enqueue(value);
    }

    private static T Pop<T>(Dictionary<int, Queue<T>> dict, int key) where T : class
    {
        Queue<T> q;
        if (!dict.TryGetValue(key, out q) || q.Count == 0)
            return null;
        T value = q.Dequeue();
        if (q.Count == 0)
            dict.Remove(key);
        return value;
    }

    public void PushShipInfo(P_ShipInfo info)
    {
        Push(_ships, info.ship_id, info);
    }

    public P_ShipInfo PopShipInfo(int shipId)
    {
        return Pop(_ships, shipId);
    }

    /// <summary>
    /// Equips are keyed by their config id (P_ShipEquip.id), the item id they are added under.
    /// </summary>
    public void PushEquipInfo(P_ShipEquip info)
    {
        Push(_equips, info.id, info);
    }

    public P_ShipEquip PopEquipInfo(int id)
    {
        return Pop(_equips, id);
    }

    public void PushRadarInfo(P_RadarInfo info)
    {
        Push(_radars, info.radar_id, info);
    }

    public P_RadarInfo PopRadarInfo(int radarId)
    {
        return Pop(_radars, radarId);
    }

    public override void End()
    {
        _ships.Clear();
        _equips.Clear();
        _radars.Clear();
    }
}
