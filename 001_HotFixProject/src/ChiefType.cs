/// <summary>
/// Integer rank codes from NONE at 0 to COLONEL at 4, one per rank.
/// </summary>
public static class ChiefType
{
	public const int NONE = 0;
	public const int COMMANDER = 1;
	public const int VICE_COMMANDER = 2;
	public const int GENERAL = 3;
	public const int COLONEL = 4;
}
