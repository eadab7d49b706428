/// <summary>
/// Gold price of an item in the quick-buy shop, keyed by itemid.
/// </summary>
public class cfg_item_price
{
    public int itemid { get; set; }
    public int gold { get; set; }    // 氪晶价格
}
