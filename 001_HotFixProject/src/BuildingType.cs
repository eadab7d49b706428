/// <summary>
/// Building types under a third naming; the values are BuildingTypes'.
/// </summary>
public static class BuildingType
{
    public const int MatFactory = BuildingTypes.Workshop;
    public const int Radar = BuildingTypes.Radar;
}
