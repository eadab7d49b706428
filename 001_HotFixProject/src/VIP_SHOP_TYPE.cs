/// <summary>
/// Kind of a VIP shop entry (cfg_vip_shop.type).
/// </summary>
public enum VIP_SHOP_TYPE
{
    ITEM = 1,
    GIFT = 2,
    SHIP_ADVANCED_EXCHANGE = 3,
}
