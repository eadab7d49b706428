/// <summary>
/// Two tiers with explicit values starting at 1, so the default 0 is not a named member.
/// </summary>
public enum MallShipType
{
	Lower = 1,

	Senior = 2
}
