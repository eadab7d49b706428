/// <summary>
/// Undefined is 0. The resource subtypes 6 to 9 follow Res at 5.
/// </summary>
public enum PlanetType
{
	Undefined = 0,

	GREAT_WALL = 1, // 长城 100个星球

	Player = 2, // 玩家星球

	Pirate = 3, // 海盗星球

	Rebel = 4, // 叛军星球，Mercenary佣兵

	Res = 5, // 资源星球 打开查看

	Res_Metal = 6,

	Res_Crystal = 7,

	Res_Energy = 8,

	Res_Kryp = 9,

	/// <summary>
	/// The NPC tiers run from 10 to 19, so they can be tested as one range.
	/// </summary>
	NPC = 10, //NPC

	NPC_Fu = 11, //NPC父母

	NPC_Ying = 12, //NPC英姿

	NPC_Xian = 13, //NPC贤圣

	NPC_JingyingJun = 14, //NPC精英军

	NPC_Jun = 15, //NPC军

	NPC_Zhou = 16, //NPC州

	NPC_Du = 17, //NPC都

	NPC_Ming = 18, //NPC命

	NPC_Huang = 19, //NPC皇

	Grid = 20, // 网格

	FarmRes = 21, // Y星区领地

	ThroneGuard = 22, // Y星区王座守护者
	Portal = 23 // 传送门
}
