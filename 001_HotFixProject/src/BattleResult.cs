/// <summary>
/// Integer battle outcome codes, with Lose as 0 and Win as 1.
/// </summary>
public static class BattleResult
{
	public const int Lose = 0;
	public const int Win = 1;
}
