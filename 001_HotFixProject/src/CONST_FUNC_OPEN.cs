/// <summary>
/// Function ids the VIP shop opens (listed in VShopInfo.shop_func); checked with VipShopInfo.IsFuncStart.
/// </summary>
public static class CONST_FUNC_OPEN
{
    public const int VIP_SHOP = 1;
    public const int RES_TALENT = 20;
    public const int ROBOT_TALENT = 21;
    public const int TECH_TALENT = 22;
}
