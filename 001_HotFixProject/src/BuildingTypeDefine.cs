/// <summary>
/// Building types under the names BuildingItem uses; the values are BuildingTypes'.
/// </summary>
public static class BuildingTypeDefine
{
    public const int TECH_CENTER = BuildingTypes.TechCenter;
    /// <summary>
    /// SHIP_FACTORY reads BuildingTypes.ShipFactory while SHIPYARD reads ShipYard; BUILDING_TYPE
    /// has only the latter.
    /// </summary>
    public const int SHIP_FACTORY = BuildingTypes.ShipFactory;
    public const int SHIPYARD = BuildingTypes.ShipYard;
    public const int SHOP = BuildingTypes.Shop;
    /// <summary>
    /// HQ is the same value as BUILDING_TYPE.COMMAND and COMMAND_CENTRE.
    /// </summary>
    public const int HQ = BuildingTypes.CommandCenter;
    /// <summary>
    /// AGENCY is BuildingTypes.Radar, the same value as BuildingType.Radar.
    /// </summary>
    public const int AGENCY = BuildingTypes.Radar;
    public const int ROBOT_FACTORYA = BuildingTypes.RobotFactory1;
    public const int ROBOT_FACTORYB = BuildingTypes.RobotFactory2;
    public const int ROBOT_FACTORYC = BuildingTypes.RobotFactory3;
    /// <summary>
    /// STAR_MEETING equals BuildingId.GALAXY_CENTER, the building the camera moves to for that
    /// block.
    /// </summary>
    public const int STAR_MEETING = BuildingTypes.StarMeeting;
    public const int WORKSHOP = BuildingTypes.Workshop;
    public const int WAREHOUSE_METAL = BuildingTypes.MetalStorage;
    public const int WAREHOUSE_CRYSTAL = BuildingTypes.CrystalStorage;
    public const int WAREHOUSE_ENERGY = BuildingTypes.EnergyStorage;
}
