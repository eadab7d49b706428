using System.Collections.Generic;

/// <summary>
/// Task config of activity 2003 (cfg_act_2003), keyed by tid.
/// </summary>
public class DataActivity2003
{
    public Dictionary<int, cfg_act_2003> Data = new Dictionary<int, cfg_act_2003>();

    public void Init(Dictionary<int, cfg_act_2003> data)
    {
        Data = data;
    }
}
