/// <summary>
/// Integer unlock slot codes from 0 to 4, starting with RadarBuilding at 0.
/// </summary>
public static class ThroneUnlockType
{
	public const int RadarBuilding = 0;
	public const int StarMine = 1;
	public const int ShieldSlot = 2;
	public const int DefSlot = 3;
	public const int MainSlot = 4;
}
