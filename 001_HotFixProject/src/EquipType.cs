/// <summary>
/// The values 5 and 7 are unused. Undefined is 0.
/// </summary>
public enum EquipType
{
	Undefined = 0,

	//武器
	Cannon = 1, // 火炮

	Missile = 2, // 导弹

	Laser = 3, // 激光

	Plane = 4, // 飞机

	//防御
	Shield = 6, // 护盾

	//导航
	Hp = 8
}
