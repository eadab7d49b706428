/// <summary>
/// Special uses local data in the range -100 to 100.
/// </summary>
public enum ShipDataType
{
	Special, // 特殊科技船，使用本地 [-100，100]

	WildMonster, // 荒野怪物   森林狼

	NpcStarMonster, // NPC星球怪  打开弹窗查看

	ShipYardMonster, // 指挥中心战船3*3

	WorldMonster, // 世界

	DungeonMonster, // 副本怪

	Player // 玩家数据 TrainerData
}
