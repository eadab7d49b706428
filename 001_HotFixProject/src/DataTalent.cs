using System.Collections.Generic;

/// <summary>
/// Talent (robot buff) tiers (cfg_talent), keyed by id; type is Const.TalentQuaType (resource or research robots),
/// and a tier is open once the command center reaches its building_level.
/// </summary>
public class DataTalent
{
    Dictionary<int, cfg_talent> _data = new Dictionary<int, cfg_talent>();

    public void Init(Dictionary<int, cfg_talent> data)
    {
        _data = data;
    }

    /// <summary>
    /// Throws for an unknown id.
    /// </summary>
    public cfg_talent GetData(int id)
    {
        cfg_talent data;
        if (!_data.TryGetValue(id, out data))
        {
            throw new KeyNotFoundException("can't find cfg_talent, id = " + id);
        }
        return data;
    }

    /// <summary>
    /// Highest tier of a type open at the command center's level (the lowest tier when none is open yet).
    /// </summary>
    cfg_talent GetMaxOpen(int type)
    {
        int mainLv = Uinfo.Instance.Building.GetMainLv();
        cfg_talent best = null;
        cfg_talent lowest = null;
        foreach (var t in _data.Values)
        {
            if (t.type != type) continue;
            if (lowest == null || t.level < lowest.level) lowest = t;
            if (t.building_level <= mainLv && (best == null || t.level > best.level)) best = t;
        }
        var result = best ?? lowest;
        if (result == null)
        {
            throw new KeyNotFoundException("no cfg_talent of type " + type);
        }
        return result;
    }

    public cfg_talent GetMaxResRobInfo()
    {
        return GetMaxOpen(Const.TalentQuaType.RES);
    }

    public cfg_talent GetMaxTechRobInfo()
    {
        return GetMaxOpen(Const.TalentQuaType.TECH);
    }
}
