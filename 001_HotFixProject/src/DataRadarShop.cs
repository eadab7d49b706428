/*
 * Indexes radar shop config, where each sell_item is 'type|id'. Init keeps the entries of type 300
 * in a list, and GetBaseRadar returns that same list object. GetRadarId and GetItemType parse the
 * two fields again on every call.
 */
using System;
using System.Collections.Generic;

public class DataRadarShop {
    public Dictionary<int, cfg_radar_shop> Data { get; private set; }
    List<cfg_radar_shop> _baseRadarList;

    public void Init(Dictionary<int, cfg_radar_shop> data) {
        Data = data;
        _baseRadarList = new List<cfg_radar_shop>();
        foreach (var item in Data.Values) {
            // int.Parse throws if the first field of sell_item is not an integer, so a single
            // malformed row stops Init.
            var type = int.Parse(item.sell_item.Split('|')[0]);
            if (type == 300) {
                _baseRadarList.Add(item);
            }
        }
    }

    public cfg_radar_shop GetData(int id) {
        cfg_radar_shop data;
        Data.TryGetValue(id, out data);
        if (data == null) {
            throw new KeyNotFoundException("Can't find the cfg_radar_shop data, tid = " + id);
        }
        return data;
    }

    public List<cfg_radar_shop> GetBaseRadar() {
        return _baseRadarList;
    }

    public int GetPlace(int id) {
        return GetData(id).place;
    }

    public int GetRadarId(int id) {
        return int.Parse(GetData(id).sell_item.Split('|')[1]);
    }

    public int GetItemType(int id) {
        return int.Parse(GetData(id).sell_item.Split('|')[0]);
    }

    public string GetPrice(int id) {
        cfg_radar_shop data = GetData(id);
        return data.cost_item;
    }
}
