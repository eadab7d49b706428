/*
 * Groups resource building level config by building type and then by level, so GetResOutput finds
 * the hourly output with two lookups.
 */
using System;
using System.Collections.Generic;

public class DataResBuilding {
    List<cfg_lv_res> _data;
    Dictionary<ResType, Dictionary<int, cfg_lv_res>> _data2;

    public void Init(List<cfg_lv_res> data) {
        _data = data;
        _data2 = new Dictionary<ResType, Dictionary<int, cfg_lv_res>>(3);
        // Creates buckets only for ResType values 1 to 3. A row with any other building_type
        // throws at the indexer below, and a duplicate level within one type throws in Add.
        for (int i = 0; i < 3; i++) {
            _data2.Add((ResType)(i + 1), new Dictionary<int, cfg_lv_res>(32));
        }
        for (int i = 0; i < _data.Count; i++) {
            var item = _data[i];
            ResType type = (ResType)item.building_type;
            var lvDic = _data2[type];
            lvDic.Add(item.building_level, item);
        }
    }

    public int GetResOutput(ResType type, int lv) {
        cfg_lv_res data;
        _data2[type].TryGetValue(lv, out data);
        if (data == null) {
            throw new Exception(string.Format("Can't find the cfg_lv_res, ResType={0}, lv={1}", type, lv));
        }
        return data.output_hour;
    }
}
