using UnityEngine;

/// <summary>
/// An owned radar shown as a reward/prize item; tapping it opens the radar detail (RadarId is the
/// owned radar's id, P_RadarInfo.id).
/// </summary>
public class ItemRadarShow : IItemForShow
{
    private readonly P_RadarInfo _info;

    public int RadarId
    {
        get { return _info.id; }
    }

    public ItemRadarShow(P_RadarInfo info)
    {
        _info = info;
    }

    public Sprite GetIcon()
    {
        return Cfg.Radar.GetIcon(_info.radar_id);
    }

    public int GetQua()
    {
        return Cfg.Radar.GetQuailty(_info.radar_id);
    }

    public int GetCount()
    {
        return 1;
    }

    public string GetName()
    {
        return Cfg.Radar.GetName(_info.radar_id) + Constans.ReformNum[_info.upgrade_lv];
    }

    public string GetDesc()
    {
        return Cfg.Radar.GetDesc(_info.radar_id);
    }
}
