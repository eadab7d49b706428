/*
 * Data shapes that ActInfo_2033 fills from the activity config: shop gift bags and lottery
 * entries, where itemid, count and place identify a drawn entry.
 */
using System.Collections.Generic;

public class P_Act2033UserData
{
	public List<P_GiftBag> cfg_shop;

	public List<P_Lottery> cfg_reward;
}

public class P_Lottery
{
	public int itemid;

	public int count;

	public int id;

	public int place;

	public bool is_get;
}

public class P_GiftBag
{
	public string reward;

	public int itemid;

	public int sell_count;

	public int max_gold;

	public int reduce_buy_gold;

	public int id;

	public int count;
}
