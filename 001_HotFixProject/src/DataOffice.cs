/*
 * Office level config keyed by office level, set by Init. GetOfficeData throws on a missing level,
 * while GetNextOfficeData returns null past the top level. Sprites come from a fixed numeric range
 * in the Item folder.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataOffice
{
    private Dictionary<int, cfg_lv_office> _data;

    public void Init(Dictionary<int, cfg_lv_office> data)
    {
        _data = data;
    }

    public string GetOfficeName(int officeLv)
    {
        return GetOfficeData(officeLv).office_name;
    }

    public cfg_lv_office GetOfficeData(int officeLv)
    {
        cfg_lv_office outValue;
        _data.TryGetValue(officeLv, out outValue);

        if (outValue == null)
            throw new KeyNotFoundException("Can't find the office data, office_lv = " + officeLv);

        return outValue;
    }

    public cfg_lv_office GetNextOfficeData(int officeLv)
    {
        cfg_lv_office outValue;
        _data.TryGetValue(officeLv+1, out outValue);

        return outValue;
    }

    public Sprite GetOfficeSprite(int officeLv)
    {
        // Level 5 maps to "Item/40005"; level 0 or below is raised to 40001 and level 30 or above
        // is capped at 40024.
        int icon = UnityEngine.Mathf.Clamp(officeLv + 40000, 40001, 40024);
        string path = string.Format("Item/{0}", icon);
        var sp = AssetBundleLoader.Load<Sprite>(path);
        return sp;
    }

    public int GetMaxLv()
    {
        // Equals the highest level only when keys run contiguously from 0; for levels 0 to 24,
        // Count is 25 and this returns 24.
        return _data.Count-1;
    }
}
