using System.Collections.Generic;

/// <summary>
/// Kinds of resource fields of the territory map (cfg_user_map_res), keyed by resid.
/// </summary>
public class DataFarmRes
{
    Dictionary<int, cfg_user_map_res> _data = new Dictionary<int, cfg_user_map_res>();

    public void Init(Dictionary<int, cfg_user_map_res> data)
    {
        _data = data;
    }

    /// <summary>
    /// Throws for an unknown resid.
    /// </summary>
    public cfg_user_map_res GetData(int resid)
    {
        cfg_user_map_res data;
        if (!_data.TryGetValue(resid, out data))
        {
            throw new KeyNotFoundException("can't find cfg_user_map_res, resid = " + resid);
        }
        return data;
    }
}
