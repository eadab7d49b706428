/// <summary>
/// Locked is 0. It describes a base at level 0.
/// </summary>
public enum ModType
{
	Locked, // 等级为0的未解锁

	Active, // 解锁的基地

	Defeat, // 基地被打败

	Sweep // 基地在打扫中
}
