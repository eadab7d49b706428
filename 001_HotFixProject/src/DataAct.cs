using System.Collections.Generic;

/// <summary>
/// Activity list config (cfg_act), keyed by aid.
/// </summary>
public class DataAct
{
    public Dictionary<int, cfg_act> Data = new Dictionary<int, cfg_act>();

    public void Init(Dictionary<int, cfg_act> data)
    {
        Data = data;
    }

    /// <summary>
    /// Null for an activity that has no row.
    /// </summary>
    public cfg_act GetData(int aid)
    {
        cfg_act data;
        Data.TryGetValue(aid, out data);
        return data;
    }
}
