/// <summary>
/// Free is 0 and is the default slot state.
/// </summary>
public enum ShipSlotState
{
	Free, // 空闲状态

	Busy, // 建造中

	Lock // 未解锁
}
