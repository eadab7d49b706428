using System.Collections.Generic;

/// <summary>
/// Throne commander levels (cfg_throne_commander), keyed by lv: exp to the next level, commander level each seat needs
/// (need_lv "type|param|level,..."), and ship slots open (ship_num).
/// </summary>
public class DataThroneCmd
{
    Dictionary<int, cfg_throne_commander> _data = new Dictionary<int, cfg_throne_commander>();

    public void Init(Dictionary<int, cfg_throne_commander> data)
    {
        _data = data;
    }

    /// <summary>
    /// Exp the throne commander needs at level lv; 0 when not configured.
    /// </summary>
    public int GetExp(int lv)
    {
        cfg_throne_commander row;
        return _data.TryGetValue(lv, out row) ? row.exp : 0;
    }

    /// <summary>
    /// Commander level needed to activate the seat (type, param) at throne level lv; 0 when no requirement is configured.
    /// </summary>
    public int GetNeedLv(int lv, int type, int param)
    {
        cfg_throne_commander row;
        if (!_data.TryGetValue(lv, out row))
        {
            return 0;
        }
        foreach (var need in GlobalUtils.ParseItem4(row.need_lv))
        {
            if (need.id == type && need.count == param)
            {
                return need.rate;
            }
        }
        return 0;
    }

    /// <summary>
    /// Why ship slot index (1-based) is locked: the throne level that opens it.
    /// </summary>
    public string GetShipLockDesc(int index)
    {
        int openLv = 0;
        foreach (var row in _data.Values)
        {
            if (row.ship_num >= index && (openLv == 0 || row.lv < openLv)) openLv = row.lv;
        }
        return openLv > 0 ? string.Format(Lang.Get("王座统帅{0}级解锁"), openLv) : Lang.Get("未开放");
    }
}
