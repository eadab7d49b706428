/// <summary>
/// AirCraft is described as missile damage and AntiAir as armor, so go by the value, not the name.
/// </summary>
public enum ShipAttributeType
{
	Laser, // 激光伤害

	AirCraft, // 导弹伤害

	Shield, // 护盾

	AntiAir, // 护甲

	Hp // 血量
}
