/// <summary>
/// Report codes from 10001 to 10012, each one above the one declared before it. They overlap in
/// number with OpcodePush.World's first three codes, so a report code and a push code that are
/// equal still name different things.
/// </summary>
public static class ReportType
{
	public const int ResearchComplete = 10001; // 科技研发完成

	public const int UpgradeComplete = 10002; // 建筑升级完成

	public const int FleetLaunched = 10003; // 舰队发射完成

	public const int FleetDocked = 10004; // 舰队返回

	public const int ActiveTeleport = 10005; // 主动跃迁

	public const int ReachDestination = 10006; // 抵达目的地

	public const int ActiveTeleportBeacon = 10007; // 折跃信标跃迁

	public const int Warning_EnemyAttack = 10008; // 有敌方行动目标为自己

	public const int ForEmpire = 10009; // 帝国收到公会消息

	public const int ForFederation = 10010; // 联邦收到公会消息

	public const int ForRepublic = 10011; // 共和国收到公会消息

	public const int TargetDefeated = 10012; // 公会目标被击败
}
