using System.Collections.Generic;

/// <summary>
/// Task config of activity 2019 (cfg_act_2019), keyed by tid.
/// </summary>
public class DataActivity2019
{
    public Dictionary<int, cfg_act_2019> Data = new Dictionary<int, cfg_act_2019>();

    public void Init(Dictionary<int, cfg_act_2019> data)
    {
        Data = data;
    }

    /// <summary>
    /// Null for an unknown tid.
    /// </summary>
    public cfg_act_2019 GetData(int tid)
    {
        cfg_act_2019 data;
        Data.TryGetValue(tid, out data);
        return data;
    }
}
