/// <summary>
/// Mail types are mostly grouped in steps of 10. Related outcomes sit next to each other, such as a
/// success at one code and its failure 10 higher.
/// </summary>
public static class MailType
{
	public const int DailyAward = 100; // 每日奖励

	public const int NewAccountAward = 101; // 新手礼包

	public const int VersionUpdate = 110; // 游戏更新

	public const int VersionUpdateAward = 120; // 游戏更新奖励

	public const int BugAward = 130; // bug修复奖励邮件

	public const int ActivityStart = 140; // 新活动开始

	public const int MonthCardAward = 150; // 月卡奖励

	public const int ResHarvest = 160; // 资源采集

	public const int PlayerMessage = 170; // 留言

	/// <summary>
	/// The scout results 171 to 174 fill the single steps after PlayerMessage at 170.
	/// </summary>
	public const int ScoutSuccess = 171; // 侦查成功

	public const int ScoutFailed = 172; // 侦查失败

	public const int ScoutedSuccess = 173; // 被侦查成功

	public const int ScoutedFailed = 174; // 被侦查失败

	public const int SingleAttackSuccess = 200; // 单人进攻，胜利

	public const int SingleAttackFailed = 210; // 单人进攻，失败

	public const int SingleDefenseSuccess = 220; // 单人防守，胜利

	public const int SingleDefenseFailed = 230; // 单人防守，失败

	public const int TeamAttackSuccess = 240; // 多人进攻，胜利

	public const int TeamAttackFailed = 250; // 多人进攻，失败

	public const int TeamDefenseSuccess = 260; // 多人防守，胜利

	public const int TeamDefenseFailed = 270; // 多人防守，失败

	public const int WorldWar = 280; // 集结战

	public const int Fly = 290;  //飞行

	public const int Gather = 340;  //采集矿物

	/// <summary>
	/// The monster attack results share one comment, but the codes are different: 350 is success
	/// and 360 is failure.
	/// </summary>
	public const int AttackMonsterSuccess = 350; //攻打森林狼

	public const int AttackMonsterFailed = 360; //攻打森林狼

	public const int AttackResSuccess = 370; //攻打资源星球

	public const int AttackResFailed = 380; //攻打资源星球

	public const int In_AttackResSuccess = 390; // 基地战外资源星球胜利

	public const int In_AttackResFailed = 400; //基地战外资源星球失败

	/// <summary>
	/// Throne attack results follow the same pattern, 410 for success and 420 for failure.
	/// </summary>
	public const int AttackThroneSuccess = 410;

	public const int AttackThroneFailed = 420;

	/// <summary>
	/// Names the scout and battle report views use for the codes above; explore results take the
	/// free codes 300 to 330.
	/// </summary>
	public const int SCOUT = ScoutSuccess;
	public const int SCOUTED = ScoutedSuccess;
	public const int ATTACK_CITY_IN_SUCCESS = SingleAttackSuccess;
	public const int FIGHT_FAILED = SingleAttackFailed;
	public const int DETEND_CITY_IN_SUCCESS = SingleDefenseSuccess;
	public const int DETEND_FAILED_ATTACK = SingleDefenseFailed;
	public const int ATTACK_FAILED_DETEND = TeamDefenseSuccess;
	public const int FIGHT_FAILED2 = TeamDefenseFailed;
	public const int ATTACK_SPACE_IN_SUCCESS = AttackResSuccess;
	public const int ATTACK_SPACE_FAILED = AttackResFailed;
	public const int DETEND_SPACE_IN_SUCCESS = In_AttackResSuccess;
	public const int DETEND_SPACE_FAILED = In_AttackResFailed;
	public const int COLLECT_CITY_2 = AttackThroneSuccess;
	public const int COLLECT_CITY_FAIL = AttackThroneFailed;
	public const int EXPLORE_SPACE_NO = 300;
	public const int EXPLORE_SPACE_YES = 310;
	public const int EXPLORE_SPACE_NO_2 = 320;
	public const int EXPLORE_SPACE_YES_2 = 330;
}
