/*
 * Holds the ore shop activity table by id; GetData returns null for a missing id, whereas most
 * other tables in these files throw.
 */
using System.Collections.Generic;

/// <summary>
/// 文件名称：DataXksrShop.cs
/// 创建时间：2019年8月30日
/// 文件说明：选矿商店  活动数据
/// </summary>
public class DataXksrShop
{
    private Dictionary<int, cfg_act_xksr_shop> _data;

    public void Init(Dictionary<int, cfg_act_xksr_shop> data)
    {
        _data = data;
    }

    public cfg_act_xksr_shop GetData(int id)
    {
        cfg_act_xksr_shop data;
        _data.TryGetValue(id, out data);
        return data;
    }
}
