using System.Collections.Generic;

/// <summary>
/// Features unlocked by commander level (cfg_lv_feature), in id order.
/// </summary>
public class DataLvFeature
{
    List<cfg_lv_feature> _data = new List<cfg_lv_feature>();

    public void Init(List<cfg_lv_feature> data)
    {
        _data = data;
        _data.Sort((a, b) => a.id.CompareTo(b.id));
    }

    /// <summary>
    /// The features that unlock at exactly this level.
    /// </summary>
    public List<cfg_lv_feature> GetFeaturesOfLv(int lv)
    {
        return _data.FindAll(f => f.lv == lv);
    }
}
