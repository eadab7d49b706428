/*
 * Holds the rare and normal shop pages. Each page keeps its goods as a raw items string and turns
 * it into a ShopItemInfo list only when ItemInfos is read while NeedParse is true.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class P_Shop {

    public P_ShopPage rare;
    public P_ShopPage normal;

}

[Serializable]
public class P_ShopPage {

    public long refresh_ts;
    public bool show_first; //是否需要显示市场商店
    public int type;//商店类型
    public string items;//物品id|物品已兑换的总个数;
    public bool NeedParse { get; set; }
    public int refresh_gold;//刷新花费钻石
	public int refresh_count; //已经刷新的次数
	public int cost_gold; //权能市场商品的花费
    public List<ShopItemInfo> ItemInfos
    {
        get
        {
            // Callers must set NeedParse to true after changing items. Otherwise the list parsed
            // earlier is returned as it was.
            if (NeedParse)
            {
                Parse();
                NeedParse = false;
            }
            return _itemInfos;
        }
    }

    private List<ShopItemInfo> _itemInfos = new List<ShopItemInfo>(9);

    private void Parse()
    {
        _itemInfos.Clear();
        if (string.IsNullOrEmpty(items)) return;
        // Entries are comma-separated, and each is id|count|price. For example,
        // "1001|2|50,1002|0|80" gives two items with Index 1 and 2. HasBuy is true only for the
        // second item, because it is set when the count is 0. An entry with fewer than three parts
        // will fail on indexing.
        string[] itemIds = items.Split(new char[] {','});
        for (int i = 0; i < itemIds.Length; i++)
        {
            string[] itemPairs = itemIds[i].Split(new char[] {'|'});
            int itemId = Convert.ToInt32(itemPairs[0]);
            int buyCount = Convert.ToInt32(itemPairs[1]);
            bool hasBuy = buyCount == 0;
            int price = Convert.ToInt32(itemPairs[2]);
            // Every item gets the player's current ustate as its CoinType, and the name of item
            // 302 as its CoinName.
            int ustate = Uinfo.Instance.Player.Info.ustate;
            var itemInfo = new ShopItemInfo()
            {
                ItemId = itemId,
                BuyCount = buyCount,
                HasBuy = hasBuy,
                Price = price,
                CoinType = ustate,
                CoinName = Cfg.Item.GetItemName(302),
                ItemName = Cfg.Item.GetItemName(itemId),
                Index = i+1
            };
            _itemInfos.Add(itemInfo);
        }

    }
}

[Serializable]
public class ShopItemInfo
{
    public int ItemId;
    public string ItemName;
    public int Price;
    public int CoinType;//ustate
    public string CoinName;
    public bool HasBuy;//是否已购买
    public int BuyCount; //购买数量
    public int Index;
}
