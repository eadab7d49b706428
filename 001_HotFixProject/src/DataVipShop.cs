/*
 * Holds the VIP shop config table and derives prices, discounts, unlock conditions and intimacy
 * gifts from it. Init stores the table and builds a map from ITEM entries to the advanced-exchange
 * entries with the same itemid, which GetGroupItemId reads. GetLimit and GetIntimacy parse the
 * condition strings on each call, and GetNextGift and GetGiftIdsWithLevel build on them.
 * P_BuyVipShopItem is a purchase reply whose OnToObject queues the received ships and equipment
 * into the player's temp data.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 文件名称：Ⅴip商城
/// 创建时间：2019年8月30日
/// 文件说明：Ⅴip商城
/// </summary>

public class P_VipShopInfo
{
    //商品ID，
    public int id;
    //类型
    public int type;
    //限制时折扣后的价格
    public int reduce_buy;
    //normal_unable 明牌不可购买
    public int normal_buy;
    //floor_unable 暗牌加密牌购买次数限制
    public int enable_reduce;
    //2钻石购买物品id
    public int sell_itemid;
    //购买物品数量
    public int sell_count;
    //可购 亲密度礼物购买：0不可以cost <0已购买>0可购买
    public int max_buy;
}

public class P_BuyVipShopItem : IProtocolPostprocess
{
    //英雄
    public P_ShipInfo[] get_ships;
    //装备
    public P_ShipEquip[] get_equips;
    //获得
    public string get_items;
    //花费
    public string cost_items;

    /// <summary>
    /// Runs only when Uinfo.Instance exists; null arrays are skipped, and entries reporting IsEmpty
    /// are not queued.
    /// </summary>
    public void OnToObject()
    {
        if (get_ships != null && Uinfo.Instance != null)
        {
            for (int i = 0; i < get_ships.Length; i++)
            {
                P_ShipInfo info = get_ships[i];
                if (!info.IsEmpty())
                {
                    Uinfo.Instance.Temp.PushShipInfo(info);
                }
            }
        }

        if (get_equips != null && Uinfo.Instance != null)
        {
            for (int i = 0; i < get_equips.Length; i++)
            {
                P_ShipEquip info = get_equips[i];
                if (!info.IsEmpty())
                {
                    Uinfo.Instance.Temp.PushEquipInfo(info);
                }
            }
        }
    }
}

public class DataVipShop
{
    private Dictionary<int, cfg_vip_shop> _data;
    private Dictionary<int,List<int>> _groupExchange;

    public void Init(Dictionary<int, cfg_vip_shop> data)
    {
        _data = data;
        _groupExchange = new Dictionary<int , List<int>>();

        InitGroup();
    }

    /// <summary>
    /// ID 要求兑换 的物品 包含ship_advanced_exchange 物品 的ID
    /// </summary>
    void InitGroup()
    {
        // For each SHIP_ADVANCED_EXCHANGE entry with group_exchange > 0, every ITEM entry with the
        // same itemid and group_exchange > 0 gets that exchange id appended. Example: ITEM 10 and
        // exchanges 20 and 21, all with itemid 500, give _groupExchange[10] = [20, 21] in
        // enumeration order.
        foreach (KeyValuePair<int, cfg_vip_shop> pair in _data)
        {
            if (pair.Value.type == VIP_SHOP_TYPE.SHIP_ADVANCED_EXCHANGE
                && pair.Value.group_exchange > 0)
            {
                foreach (KeyValuePair<int, cfg_vip_shop> pair1 in _data)
                {
                    if (pair1.Value.type == VIP_SHOP_TYPE.ITEM
                        && pair1.Value.itemid == pair.Value.itemid
                        && pair1.Value.group_exchange > 0)
                    {
                        if (_groupExchange.ContainsKey(pair1.Value.id))
                        {
                            _groupExchange[pair1.Value.id].Add(pair.Value.id);
                        }
                        else
                        {
                            List<int> list = new List<int>() { pair.Value.id };
                            _groupExchange.Add(pair1.Value.id, list);
                        }
                    }
                }

            }
        }
    }

    /// <summary>
    /// Returns the stored list itself, so changes made by the caller alter the map; returns null
    /// when id has no group.
    /// </summary>
    public List<int> GetGroupItemId(int id)
    {
        foreach (KeyValuePair<int, List<int>> pair in _groupExchange)
        {
            if (pair.Key == id)
            {
                return pair.Value;
            }
        }
        return null;
    }

    public cfg_vip_shop GetData(int id)
    {
        cfg_vip_shop data;
        _data.TryGetValue(id, out data);
        if (data == null)
        {
            throw new KeyNotFoundException("Can't find the VipShop data, id = " + id);
        }
        return data;
    }

    public int GetPlace(int id)
    {
        return GetData(id).place;
    }

    public int NeedCrystal(int id)
    {
        cfg_vip_shop data = GetData(id);
        // Any buy_itemid other than 2 yields -1; otherwise the full price max_gold is returned.
        if (data.buy_itemid != 2)
        {
            return -1;
        }
        return data.max_gold;
    }

    public int GetDiscount(int id)
    {
        cfg_vip_shop data = GetData(id);
        // Tenths of the full price paid, floored: reduce_buy_gold 80 and max_gold 100 give 8.
        int discount = Mathf.FloorToInt(
            (float)data.reduce_buy_gold / (float)data.max_gold * 10
           );
        return discount;
    }

    public string GetDiscountString(int id)
    {
        cfg_vip_shop data = GetData(id);
        // Percentage saved, floored: max_gold 100 and reduce_buy_gold 80 give "-20%".
        string ret = "-" + Mathf.FloorToInt(
                (float) (data.max_gold - data.reduce_buy_gold) /  (float)data.max_gold * 100
            ) + "%";
        return ret;
    }

    public string GetDiscountStringWithInc(int id , int count)
    {
        cfg_vip_shop data = GetData(id);
        // Price steps from reduce_buy_gold up to max_gold; 0 when there is no increment.
        int limitNum = data.gold_inc > 0 ? (data.max_gold - data.reduce_buy_gold) / data.gold_inc : 0;
        // Example: max_gold 100, reduce_buy_gold 60 and gold_inc 10 give limitNum 4. Count 1 then
        // gives (100 - 60 - 20) / 100, shown as "-20%", and count 4 or more gives null.
        if (limitNum - count <= 0)
        {
            return null;
        }
        // The saving as a fraction of the full price, in float as in GetDiscountString.
        float fDivKas = (float)(data.max_gold - data.reduce_buy_gold - data.gold_inc * ( count + 1))/ (float)data.max_gold;
       
        string ret = "-" + Mathf.FloorToInt(fDivKas*100) + "%";
        return ret;
    }
        
    
    public int GetBuyItemId(int id)
    {
        cfg_vip_shop data = GetData(id);
        if (data.type == VIP_SHOP_TYPE.GIFT || data.type == VIP_SHOP_TYPE.SHIP_ADVANCED_EXCHANGE)
        {
            return data.buy_itemid;
        }
        return -1;
    }

    public bool IsDiscount(int id, int lv)
    {
        // Each ten levels select one pipe-separated slot in shop_lv_max_buy, and the result is
        // true when the next slot's limit is higher. Example: lv 25 gives index 2, and "1|1|2|3"
        // compares 2 with 3, so the result is true. The string needs at least index + 2 numeric
        // slots.
        int index = lv / 10;
        if (index < 0)
        {
            return false;
        }

        cfg_vip_shop data = GetData(id);
        string[] array = data.shop_lv_max_buy.Split('|');

        if (int.Parse(array[index]) < int.Parse(array[index + 1]))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    ///  下一个商店等级的亲密度礼物
    /// </summary>
    /// <returns></returns>
    public cfg_vip_shop GetNextGift(int shopLv)
    {
        cfg_vip_shop data = new cfg_vip_shop();
        // 999 is the exclusive upper bound on the thresholds considered. The placeholder entry is
        // replaced only by a GIFT whose GetIntimacy threshold is above shopLv and below the best
        // found so far.
        int minLimitLv = 999;
        foreach (KeyValuePair<int, cfg_vip_shop> pair in _data)
        {
            if (pair.Value.type == VIP_SHOP_TYPE.GIFT)
            {
                int limitLv = GetIntimacy(pair.Value.id);
                if (limitLv > shopLv && limitLv < minLimitLv)
                {
                    minLimitLv = limitLv;
                    data = pair.Value;
                }
            }
        }

        // The untouched placeholder is recognised by a non-positive id and gives null. Example:
        // shopLv 3 with gift thresholds 2, 4 and 6 returns the gift at 4.
        if (data.id > 0)
        {
            return data;
        }

        return null;   
    }
    
    /// <summary>
    ///  获取全部亲密度礼物
    /// </summary>
    /// <returns></returns>
    public List<int> GetAllGift()
    {
        List<int> list = new List<int>();
        foreach (KeyValuePair<int, cfg_vip_shop> pair in _data)
        {
            if (pair.Value.type == VIP_SHOP_TYPE.GIFT)
            {
                list.Add(pair.Value.id); 
            }
        }

        return list;
    }

    public bool GetLimit(int id)
    {
        cfg_vip_shop data = GetData(id);
        // condition is a comma list of "kind|a|b" entries, each needing three numeric parts, and
        // the method returns true as soon as any entry holds. Kind 1 checks player level in [a,
        // b]; kind 2 checks that the VIP shop function is open; kind 3 checks building a at level
        // b or above; kind 4 checks shop level in [a, b]; other kinds never match. Example:
        // "1|10|20,4|3|5" holds at player level 15 or at shop level 4.
        string[] datas = data.condition.Split(',');
        for (int i = 0; i < datas.Length; i++)
        {
            int cond = int.Parse(datas[i].Split('|')[0]);
            int condBeginId =int.Parse(datas[i].Split('|')[1]);
            int condEdnId = int.Parse(datas[i].Split('|')[2]);
            switch (cond)
            {
                case 1:
                    int lv = Uinfo.Instance.Player.Info.ulevel;
                    if (condBeginId <= lv && lv <= condEdnId)
                    {
                        return true;
                    }
                    break;
                case 2:
                    if (Uinfo.Instance.VipShop.IsFuncStart(CONST_FUNC_OPEN.VIP_SHOP))
                    {
                        return true;
                    }
                    break;
                case 3:
                    if (Uinfo.Instance.Building.GetBuildingLv(condBeginId) >= condEdnId)
                    {
                        return true;
                    }
                    break;
                case 4:
                    int shop_lv = Uinfo.Instance.VipShop.GetShopInfo().shop_level;
                    if (condBeginId <= shop_lv && shop_lv <= condEdnId)
                    {
                        return true;
                    }
                    break;
            }

        }
        return false;
    }

    public int GetIntimacy(int id)
    {
        cfg_vip_shop data = GetData(id);
        if (data != null)
        {
            if (!string.IsNullOrEmpty(data.condition))
            {
                string[] datas = data.condition.Split(',');
                // The threshold is the a field of the first condition entry, so "4|3|5" gives 3;
                // an empty condition gives -1.
                string[] datasItem = datas[0].Split('|');

                int intimacy = int.Parse(datasItem[1]);
                return intimacy;
            }
            return -1;
        }
        return -1;
    } 

    /// <summary>
    ///  获取全部亲密度礼物
    /// </summary>
    /// <returns></returns>
    public List<int> GetGiftIdsWithLevel(int lv)
    {
        List<int> list = new List<int>();
        foreach (KeyValuePair<int, cfg_vip_shop> pair in _data)
        {
            // Looks the entry up by its id field, so each key must equal its entry's id. Gifts are
            // kept when GetLimit holds for the current player state.
            cfg_vip_shop data = GetData(pair.Value.id);
            if (data.type == VIP_SHOP_TYPE.GIFT && GetLimit(data.id))
            {
                list.Add(data.id);
            }
        }

        return list;
    }
}
