using System.Collections.Generic;

/// <summary>
/// Country missions (cfg_state_mission), keyed by tid.
/// </summary>
public class DataStateMission
{
    Dictionary<int, cfg_state_mission> _data = new Dictionary<int, cfg_state_mission>();

    public void Init(Dictionary<int, cfg_state_mission> data)
    {
        _data = data;
    }

    /// <summary>
    /// Throws for an unknown tid.
    /// </summary>
    public cfg_state_mission GetData(int tid)
    {
        cfg_state_mission data;
        if (!_data.TryGetValue(tid, out data))
        {
            throw new KeyNotFoundException("can't find cfg_state_mission, tid = " + tid);
        }
        return data;
    }
}
