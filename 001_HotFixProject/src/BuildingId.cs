/// <summary>
/// The building the camera moves to when a city block is unlocked (one per block).
/// </summary>
public static class BuildingId
{
    public const int RES = 101;   // the first metal field: mines sit at 101-116, 201-216, 301-316 (GameText building names)
    public const int FACTORY = BuildingTypes.RobotFactory1;
    public const int PORT = BuildingTypes.ShipYard;
    public const int WAREHOUSE = BuildingTypes.MetalStorage;
    public const int GALAXY_CENTER = BuildingTypes.StarMeeting;
}
