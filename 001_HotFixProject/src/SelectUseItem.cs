/// <summary>
/// Use-or-buy choice, with USE=0 and BUY=1 by declaration order.
/// </summary>
public enum SelectUseItem
{
	USE,

	BUY
}
