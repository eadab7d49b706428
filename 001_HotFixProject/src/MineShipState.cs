/// <summary>
/// None is 0, the default, meaning no work has been assigned.
/// </summary>
public enum MineShipState
{
	None, // 没有派活

	Free, // 自由状态 挖矿算完产量会继续派活

	Flying, // 飞行中

	Working // 采集矿物中
}
