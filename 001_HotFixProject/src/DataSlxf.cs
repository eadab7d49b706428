using System.Collections.Generic;

/// <summary>
/// Missions of the pioneer force event (cfg_slxf rows are mission rows), keyed by tid.
/// </summary>
public class DataSlxf
{
    Dictionary<int, cfg_slxf> _data = new Dictionary<int, cfg_slxf>();

    public void Init(Dictionary<int, cfg_slxf> data)
    {
        _data = data;
    }

    /// <summary>
    /// Throws for an unknown tid.
    /// </summary>
    public cfg_mission GetData(int tid)
    {
        cfg_slxf data;
        if (!_data.TryGetValue(tid, out data))
        {
            throw new KeyNotFoundException("can't find cfg_slxf, tid = " + tid);
        }
        return data;
    }
}
