using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Country config: levels (cfg_lv_state) and the daily build costs (cfg_state_build, by level and build count).
/// </summary>
public class DataState
{
    List<cfg_state_build> _build = new List<cfg_state_build>();
    Dictionary<int, cfg_lv_state> _lv = new Dictionary<int, cfg_lv_state>();

    public void Init(List<cfg_state_build> build, Dictionary<int, cfg_lv_state> lv)
    {
        _build = build;
        _lv = lv;
    }

    /// <summary>
    /// Cost and gain of the next build at country level lv after times builds today; past the last configured count, the last row.
    /// </summary>
    public cfg_state_build GetData(int lv, int times)
    {
        cfg_state_build best = null;
        foreach (var row in _build)
        {
            if (row.lv != lv) continue;
            if (row.times == times) return row;
            if (row.times < times && (best == null || row.times > best.times)) best = row;
        }
        return best;
    }

    /// <summary>
    /// Throws for an unknown level.
    /// </summary>
    public cfg_lv_state GetStateLvData(int lv)
    {
        cfg_lv_state row;
        if (!_lv.TryGetValue(lv, out row))
        {
            throw new KeyNotFoundException("can't find cfg_lv_state, lv = " + lv);
        }
        return row;
    }

    /// <summary>
    /// Exp needed to go from level lv to the next; 0 at the top.
    /// </summary>
    public int GetLvUpNeedExp(int lv)
    {
        cfg_lv_state row;
        return _lv.TryGetValue(lv, out row) ? row.exp : 0;
    }

    /// <summary>
    /// Flag of a country (1..3): "State/state_{n}".
    /// </summary>
    public Sprite GetStateSprite(int state)
    {
        return AssetBundleLoader.Load<Sprite>("State/state_" + state);
    }
}
