/// <summary>
/// Fleet ids beyond the three own fleets (1 to 3).
/// </summary>
public enum FleetType
{
    Joint = 4,
    Resource = 5,
}
