using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tech config (cfg_tech): one row per tech level, keyed by tid; ttype groups the levels of one tech.
/// </summary>
public class DataTech
{
    Dictionary<int, cfg_tech> _data = new Dictionary<int, cfg_tech>();

    public void Init(Dictionary<int, cfg_tech> data)
    {
        _data = data;
    }

    public Dictionary<int, cfg_tech> GetAllData()
    {
        return _data;
    }

    public bool IsTechExist(int tid)
    {
        return _data.ContainsKey(tid);
    }

    /// <summary>
    /// Throws for an unknown tid.
    /// </summary>
    public cfg_tech GetTechData(int tid)
    {
        cfg_tech data;
        if (!_data.TryGetValue(tid, out data))
        {
            throw new KeyNotFoundException("can't find cfg_tech, tid = " + tid);
        }
        return data;
    }

    public string GetTechName(int tid)
    {
        return GetTechData(tid).name;
    }

    /// <summary>
    /// The description with its {0} filled with value.
    /// </summary>
    public string GetTechDesc(int tid, int value)
    {
        string desc = GetTechData(tid).desc ?? "";
        return desc.Contains("{0}") ? string.Format(desc, value) : desc;
    }

    public Sprite GetTechIcon(int tid)
    {
        return AssetBundleLoader.Load<Sprite>("Tech/" + GetTechData(tid).icon);
    }

    public int GetTechLv(int tid)
    {
        return GetTechData(tid).tlv;
    }

    public int GetTechType(int tid)
    {
        return GetTechData(tid).ttype;
    }

    public float GetTechValue(int tid)
    {
        return GetTechData(tid).tvalue;
    }

    /// <summary>
    /// First level of a tech type (the one to research first); 0 when the type has none.
    /// </summary>
    public int GetBaseTech(int ttype)
    {
        cfg_tech first = null;
        foreach (var t in _data.Values)
        {
            if (t.ttype == ttype && (first == null || t.tlv < first.tlv)) first = t;
        }
        return first != null ? first.tid : 0;
    }
}
