/// <summary>
/// Building ids as the UNLOCK_BUILDING push carries them.
/// </summary>
public enum EBuilding
{
    Harbor = BuildingTypes.ShipYard,
}
