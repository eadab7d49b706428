/// <summary>
/// Lock is 0, so a default value reads as not yet unlocked.
/// </summary>
public enum BuildingState
{
	Lock, // 未解锁

	Unlock, // 可建造

	Constructing, // 建造中

	UnderDelete, // 拆除中

	Normal, // 等级1建造完成

	Producing // 最后一级建造完成
}
