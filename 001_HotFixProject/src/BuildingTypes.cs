/// <summary>
/// Integer building kind ids, with 0 as Unknown. Values are sparse and not in declaration order:
/// StarMeeting (26) is declared last, after the storages at 31 to 33, and 4, 5, 12 to 20, 24, 25,
/// 27, 29 and 30 have no constant here.
/// </summary>
public static class BuildingTypes
{
 
    public const int Unknown = 0;
    
    public const int MetalField = 1;

    public const int CrystalField = 2;

    public const int EnergyField = 3;
    
    public const int TechCenter = 6;

    public const int ShipFactory = 7;
 
    public const int ShipYard = 8;

    public const int Shop = 9;
 
    public const int CommandCenter = 10;

    public const int Radar = 11;

    public const int RobotFactory1 = 21;

    public const int RobotFactory2 = 22;

    public const int RobotFactory3 = 23;

    public const int Workshop = 28;

    public const int MetalStorage = 31;
    
    public const int CrystalStorage = 32;
    
    public const int EnergyStorage = 33;

    public const int StarMeeting = 26;

}
