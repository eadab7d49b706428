/// <summary>
/// Four kinds with explicit values 0 to 3; res is 3 here, while FLEET_ACTION_TYPE.RES is 4.
/// </summary>
public enum P_FleetAction_commonType
{
	battle = 0,
	group = 1, // 戴森球，星球，晶体，有固定位置
	player = 2,
	res = 3
}
