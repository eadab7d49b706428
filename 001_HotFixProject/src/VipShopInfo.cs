using System;
using System.Collections.Generic;

/// <summary>
/// VIP 商城: shop state (level, intimacy exp, restock time, opened functions) and the goods on sale.
/// </summary>
[Serializable]
public class VipShopInfo : UniqueModule
{
    /// <summary>
    /// Reply of getVipShopInfo.
    /// </summary>
    public class VipShopStatus
    {
        public VShopInfo shop_info;
        public List<P_VipShopInfo> sell_info;
    }

    private VShopInfo _shopInfo = new VShopInfo();
    private List<P_VipShopInfo> _sellInfo = new List<P_VipShopInfo>();

    public void Refresh(Action callback)
    {
        Rpc.Send<VipShopStatus>("getVipShopInfo", null, data =>
        {
            _shopInfo = data.shop_info ?? new VShopInfo();
            _sellInfo = data.sell_info ?? new List<P_VipShopInfo>();
            EventCenter.Instance.UpdateVipShop.Broadcast();
            if (callback != null)
                callback();
        });
    }

    public VShopInfo GetShopInfo()
    {
        return _shopInfo;
    }

    public List<P_VipShopInfo> GetSellInfo()
    {
        return _sellInfo;
    }

    /// <summary>
    /// True when funcId is among the functions the shop has opened (VShopInfo.shop_func, "id,id,…").
    /// </summary>
    public bool IsFuncStart(int funcId)
    {
        if (_shopInfo == null || string.IsNullOrEmpty(_shopInfo.shop_func))
            return false;
        string[] ids = _shopInfo.shop_func.Split(',');
        for (int i = 0; i < ids.Length; i++)
        {
            int id;
            if (int.TryParse(ids[i].Trim(), out id) && id == funcId)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Buys count of shop entry id; ships and equips in the reply go through TempInfo (OnToObject).
    /// </summary>
    public void BuyItem(int id, int count, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_BuyVipShopItem>("buyVipShopItem", Json.ToJsonString(id, count), data =>
        {
            if (!string.IsNullOrEmpty(data.cost_items))
                Uinfo.Instance.AddItem(data.cost_items, false);
            if (!string.IsNullOrEmpty(data.get_items))
            {
                Uinfo.Instance.AddItem(data.get_items, true);
                MessageManager.ShowRewards(data.get_items);
            }
            EventCenter.Instance.BuyShopItem.Broadcast();
            if (callback != null)
                callback();
        });
    }
}
