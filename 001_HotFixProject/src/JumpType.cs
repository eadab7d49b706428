using UnityEngine;

/// <summary>
/// ResMat is 0, the default.
/// </summary>
public enum JumpType
{
	ResMat, // 矿物资源

	ResCry, // 晶体资源

	ResEnergy, // 能源资源

	Exploit, // 军功

	Soldier, // 士兵

	AF, // AF铸币

	Kr, // 铬铄

	ResRobot, // 资源机器人

	TechRobot, // 科技机器人

	Bodao, // 勃导资金

	Line // 军需条
}
