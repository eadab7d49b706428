/*
 * Radar shop experience per level, found by linear search over the list given to Init.
 */
using System.Collections.Generic;

public class DataLvRadarShop
{
    private List<cfg_lv_radar_shop> _data;

    public void Init(List<cfg_lv_radar_shop> data)
    {
        _data = data;
    }

    public int GetExp(int lv)
    {
        for (int i = 0; i < _data.Count; ++i)
        {
            if (_data[i].lv == lv)
                return _data[i].exp;
        }

        // Any level not listed falls back to the last entry's exp; an empty list throws
        // ArgumentOutOfRangeException here.
        return _data[_data.Count -1].exp;
    }
}
