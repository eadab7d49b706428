/// <summary>
/// Help topics, mostly with implicit values. None through Rebel take 0 to 10, and the count then
/// continues from Navigate, so StarMeeting ends at 29.
/// </summary>
public enum HelpType
{
    None,
    Commander,
    QuickBuild,
    CommandCenter,
    TechCenter,
    MatFactory,
    ShipYard,
    ResStorage,
    ResField,
    Camp, 
    Rebel, 
    /// <summary>
    /// Pirate 13, Planet 12 and SpaceTrader 11 are assigned out of order. Navigate's explicit 16
    /// sets the base for AirShip, which becomes 17.
    /// </summary>
    Pirate = 13,
    Planet = 12, 
    StarMap = 14, 
    FallRes = 15, 
    SpaceTrader = 11,
    Navigate = 16,
    AirShip,
    Equip, 
    UnionBuild, 
    Office,
    HonorRank,
    Military,
    Mission,
    Bag,
    Mail,
    WorldRank,
    ShipFactory,
    Recharge,
    StarMeeting
}
