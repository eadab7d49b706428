/// <summary>
/// Building types as the tech code names them; the values are BuildingTypes'.
/// </summary>
public static class BuildType
{
    public const int TechLab = BuildingTypes.TechCenter;
}
