/// <summary>
/// Values start at 1, so 0 is not a valid pay type.
/// </summary>
public enum PayType
{
	Normal = 1, // 普通商品

	MonthCard = 2, // 月卡

	Res = 3 // 充值氪晶
}
