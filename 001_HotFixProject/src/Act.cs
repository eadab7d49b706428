/// <summary>
/// 活动配置数据
/// </summary>
public enum Act
{
	PirateDraw = 2010,
	PlanetGen = 2011,
	PirateSpeedup = 2012,
	RebelDrop = 2013,
	FactorySpeedup = 2014,
	ShipLvup = 2015,
	RecruitX2 = 2016,
	SpaceSupply = 2017,
	/// <summary>
	/// LuckyRoll is 2007, below the 2010 to 2017 run of the other members, so declaration order
	/// here is not value order.
	/// </summary>
	LuckyRoll = 2007
}

public enum Act2018ItemState
{
	Lock,
	Unlock,
	Got
}
