// 免战牌类型
public enum PropType
{
	/// <summary>
	/// Building is 0 by declaration order, and the rest follow up to FleetTransition at 4.
	/// </summary>
	Building,

	Protection,

	BaseMigration,

	FleetRecall,

	FleetTransition
}
