/// <summary>
/// Function ids the VIP shop opens (VShopInfo.shop_func), see CONST_FUNC_OPEN.
/// </summary>
public enum OpenFunc
{
    VipShop = CONST_FUNC_OPEN.VIP_SHOP,
    ResTalent = CONST_FUNC_OPEN.RES_TALENT,
    RobotTalent = CONST_FUNC_OPEN.ROBOT_TALENT,
    TechTalent = CONST_FUNC_OPEN.TECH_TALENT,
    ItemList = 23,
}
