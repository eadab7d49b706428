/// <summary>
/// Integer battle type codes; the three values 98, 100 and 101 are not contiguous.
/// </summary>
public static class BattleType
{
	public const int ChengZhan = 98;
	public const int Dungeon = 100;
	public const int BattleInBase = 101;
}
