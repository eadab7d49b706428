/// <summary>
/// Explicit values with a gap: Soldier 1 to Tech 3, then Building 100 and ShopRefresh 101.
/// </summary>
public enum ProduceType
{
	Soldier = 1,

	Mat = 2,

	Tech = 3,

	Building = 100, // 建造队列

	ShopRefresh = 101 // 商店更新
}
