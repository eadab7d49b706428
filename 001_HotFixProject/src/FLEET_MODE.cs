/// <summary>
/// SINGLE is 0 and is the default mode.
/// </summary>
public enum FLEET_MODE
{
	SINGLE, // 单挑模式

	ENTIRE, // 团战模式

	AT_WILL, // 任意模式

	ALWAYS_SINGLE, // 始终为单挑
}
