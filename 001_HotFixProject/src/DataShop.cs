using System.Collections.Generic;

/// <summary>
/// Shop intimacy levels (cfg_lv_shop): exp needed for each level.
/// </summary>
public class DataShop
{
    readonly Dictionary<int, int> _exp = new Dictionary<int, int>();

    public void Init(List<cfg_lv_shop> data)
    {
        _exp.Clear();
        foreach (var row in data)
        {
            _exp[row.lv] = row.exp;
        }
    }

    /// <summary>
    /// Exp needed to reach level lv; 0 when not configured.
    /// </summary>
    public int GetExp(int lv)
    {
        int exp;
        return _exp.TryGetValue(lv, out exp) ? exp : 0;
    }
}
