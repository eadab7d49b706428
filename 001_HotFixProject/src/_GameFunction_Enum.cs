/// <summary>
/// Game functions that are opened by a building; the value is the building's position.
/// </summary>
public static class _GameFunction_Enum
{
    public const int GE_Shop = BuildingTypes.Shop;
}
