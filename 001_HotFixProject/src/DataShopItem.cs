using System.Collections.Generic;

/// <summary>
/// Gold prices of items bought directly (cfg_item_price), keyed by itemid.
/// </summary>
public class DataShopItem
{
    Dictionary<int, cfg_item_price> _data = new Dictionary<int, cfg_item_price>();

    public void Init(Dictionary<int, cfg_item_price> data)
    {
        _data = data;
    }

    /// <summary>
    /// Throws for an item that can't be bought.
    /// </summary>
    public int GetItemGoldPrice(int itemId)
    {
        cfg_item_price row;
        if (!_data.TryGetValue(itemId, out row))
        {
            throw new KeyNotFoundException("can't find cfg_item_price, itemid = " + itemId);
        }
        return row.gold;
    }
}
