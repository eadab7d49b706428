/// <summary>
/// Implicit values 0 to 2, which differ from the ItemId values 30 to 32 that carry the same names.
/// </summary>
public enum TriggerType
{
	SolderSpeedUp5M,

	BuildingSpeedUp5M,

	TechSpeedUp5M
}
