/// <summary>
/// Building positions as the server numbers them.
/// </summary>
public enum ServerBuildingPos
{
    MALL_SHOP = BuildingTypes.Shop,
}
