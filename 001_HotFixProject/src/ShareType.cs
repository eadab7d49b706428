/// <summary>
/// Values start at 1, so a default of 0 names no share kind.
/// </summary>
public enum ShareType
{
	ScoutMail = 1, // 侦查邮件

	BattleMail = 2, // 战斗

	ShipInfo = 3 // 战船信息
}
