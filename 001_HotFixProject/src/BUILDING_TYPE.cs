/// <summary>
/// Building positions/types under the names the dialogs use; the values are BuildingTypes'.
/// </summary>
public static class BUILDING_TYPE
{
    /// <summary>
    /// COMMAND and COMMAND_CENTRE hold the same value, so one switch cannot use both as case
    /// labels.
    /// </summary>
    public const int COMMAND = BuildingTypes.CommandCenter;
    public const int COMMAND_CENTRE = BuildingTypes.CommandCenter;
    /// <summary>
    /// The three warehouses equal BuildingTypeDefine's WAREHOUSE_METAL, WAREHOUSE_CRYSTAL and
    /// WAREHOUSE_ENERGY.
    /// </summary>
    public const int METAL_WAREHOUSE = BuildingTypes.MetalStorage;
    public const int CRYSTAL_WAREHOUSE = BuildingTypes.CrystalStorage;
    public const int ENERGY_WAREHOUSE = BuildingTypes.EnergyStorage;
    public const int ROBOT_A_FACTORY = BuildingTypes.RobotFactory1;
    public const int ROBOT_B_FACTORY = BuildingTypes.RobotFactory2;
    public const int ROBOT_C_FACTORY = BuildingTypes.RobotFactory3;
    public const int SHIPYARD = BuildingTypes.ShipYard;
    public const int TECHCENTER = BuildingTypes.TechCenter;
    /// <summary>
    /// MALL is BuildingTypes.Shop, the value BuildingTypeDefine calls SHOP.
    /// </summary>
    public const int MALL = BuildingTypes.Shop;
    /// <summary>
    /// WORKSHOP equals BuildingType.MatFactory.
    /// </summary>
    public const int WORKSHOP = BuildingTypes.Workshop;
}
