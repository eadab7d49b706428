/*
 * Holds the throne hall tier table keyed by tid after Init and answers lookups on it. Most lookups
 * throw when nothing matches, while GetType returns 0 for an unknown id.
 */
using System.Collections.Generic;

/// <summary>
/// 文件名称：DataThroneHall.cs
/// 创建时间：2019年8月30日
/// 文件说明：万王殿段位奖励
/// </summary>
public class DataThroneHall 
{
    private Dictionary<int, cfg_thronehall> _data;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(Dictionary<int, cfg_thronehall> data)
    {
        _data = data;
    }

    public cfg_thronehall GetData(int tid)
    {
        cfg_thronehall data;
        // TryGetValue leaves data null for a missing key, so a missing tid and a stored null entry
        // both throw.
        _data.TryGetValue(tid, out data);
        if (data == null)
        {
            throw new KeyNotFoundException("Can't find the cfg_thronehall data, tid = " + tid);
        }
        return data;
    }

    public string GetMissionName(int tid)
    {
        return GetData(tid).name;
    }

    public int GetCount()
    {
        return _data.Count;
    }

    public int GetIdByType(int type , int param)
    {
        // Scans in dictionary enumeration order and returns the first entry matching both type and
        // param.
        foreach (var value in _data)
        {
            if (value.Value.type == type && value.Value.param == param)
            {
                return value.Value.id;
            }
        }
        throw new KeyNotFoundException("Can't find the cfg_thronehall data, type = " + type + "param=" + param);
    }

    public int GetType(int id)
    {
          cfg_thronehall data;
        _data.TryGetValue(id, out data);
        if (data == null)
        {
           return 0;
        }
        return GetData(id).type;
       
    }

    public string GetMonsterNameByLv(int lv)
    {
        // As in GetIdByType, the first entry with that monster level wins.
        foreach (var value in _data)
        {
            if (value.Value.monster_lv == lv)
            {
                return value.Value.monster_name;
            }
        }
        throw new System.Exception("cfg_thronehall can't find monster_name lv =" + lv);
    }
}
