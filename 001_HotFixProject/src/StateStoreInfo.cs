/*
 * Keeps the state store's stored resources and today's exchangeable resources, all taken from one
 * server call in Refresh.
 */
using System;
using System.Collections.Generic;

public class StateStoreInfo : UniqueModule
{
    public P_StateStore _storeInfo;
    public int exchanger_count;  // 还能兑换的资源种类数量
    public string exchange_res_str;
    
    /// <summary>当日可兑换的资源</summary>
    public Dictionary<int, int> exchange_res = new Dictionary<int, int>();
    
    public void Refresh(Action callback)
    {
        Rpc.Send<P_StateStoreParam>("getStateStoreInfo", null, (data) =>
        {
            _storeInfo = data.store_info;
            exchanger_count = data.exchanger_count;
            // The dictionary is cleared and refilled on every refresh, and the raw string is kept
            // alongside it.
            exchange_res.Clear();
            exchange_res_str = data.exchange_res;
            if (!string.IsNullOrEmpty(data.exchange_res))
            {
                string[] ress = data.exchange_res.Split(',');
                foreach (var resStr in ress)
                {
                    var s = resStr.Split('|');
                    // Entries are comma separated and each is id|amount, so "1|500,3|200" gives
                    // {1: 500, 3: 200}. Dictionary.Add throws if an id repeats.
                    exchange_res.Add(int.Parse(s[0]), int.Parse(s[1]));
                }
            }
            callback();
        });
    }

    public Dictionary<int, int> GetExchangeRes()
    {
        return exchange_res;    
    }

    public string GetExchangeRes_str()
    {
        return exchange_res_str;
    }

    public P_StateStore GetStoreStatu()
    {
        return _storeInfo;
    }
}

[Serializable]
public class P_StateStoreParam
{
    public P_StateStore store_info;
    public string exchange_res;
    public int exchanger_count;
}

[Serializable]
public class P_StateStore
{
    public int uid;             // Int 服务器属性 Int 是 否 0 用户 id
    public int store_energy;    // Int 服务器属性 Int 是 否 0 存储的能源
    public int store_metal;     // Int 服务器属性 Int 是 否 0 存储的矿石
    public int store_crystal;   // Int 服务器属性 Int 是 否 0 存储的晶体
}
