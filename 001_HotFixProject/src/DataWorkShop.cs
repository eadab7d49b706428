/*
 * Wraps the workshop production table keyed by team type. GetData throws for unknown types, and
 * the other getters read fields through it, except the team-count and level lookups.
 */
using System.Collections.Generic;

/// <summary>
/// 文件名称：DataWorkShop.cs
/// 创建时间：2019年8月30日
/// 文件说明：工坊数据
/// </summary>
public class DataWorkShop
{
    private Dictionary<int, cfg_work_shop> _data;

    public void Init(Dictionary<int, cfg_work_shop> data)
    {
        _data = data;
    }

    public int GetMatProduceTime(int teamType)
    {
        return GetData(teamType).produce_time;
    }

    public cfg_work_shop GetData(int teamType)
    {
        cfg_work_shop data;
        _data.TryGetValue(teamType, out data);
        if (data == null)
        {
            throw new KeyNotFoundException("Can't find the workShop produce data, qua = " + teamType);
        }
        return data;
    }

    public int GetDataCount()
    {
        return _data.Count;
    }


    /// <summary>
    /// 5个
    /// </summary>
    /// <param name="teamType"></param>
    /// <returns></returns>
    public int GetMaxMatProduceNum(int teamType)
    {
        // Returns the same constant for every teamType.
        return WORK_SHOP.CONFIG_MATERIAL_TEAM_NUMS;
    }

    /// <summary>
    /// 根据需要等级返回配置 队伍
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public int GetTeamTypeByNeedLv(int lv)
    {
        // Returns the first key, in dictionary key order, whose blv_need equals lv. With no match
        // every key has been scanned, so the largest key comes back, or 0 for an empty table.
        // Example: keys 1, 2 and 3 with blv_need 5, 10 and 15 give 2 for lv 10 and 3 for lv 7.
        List<int> keyList = new List<int>(_data.Keys);
        int maxType = 0;
        for (int i = 0; i < keyList.Count; i++)
        {
            int type = keyList[i];
            if (_data[type].blv_need == lv)
            {
                return keyList[i];
            }
            maxType = type > maxType ? type : maxType;
        }
        return maxType;
    }


    /// <summary>
    /// 生产一队兵所需物品
    /// </summary>
    /// <param name="teamType"></param>
    /// <returns></returns>
    public P_Item[] GetProductNeed(int teamType)
    {
        string itemstring = GetData(teamType).product_need;
        // product_need is a config item string that GlobalUtils.ParseItem turns into P_Item
        // entries.
        return GlobalUtils.ParseItem(itemstring);
    }

    public int GetGraphQua(int teamType)
    {
        return GetData(teamType).graph_qua;
    }

    public bool CanAddProduceTeam(int lv)
    {
        return true;
    }
}
