/*
 * Holds activity 2030 reward status counters and its list of reward entries with parsed items.
 */
using System.Collections.Generic;

public class P_Act2030UserData
{
	public int can_get_reward;

	public int get_reward;

	public List<P_Act2030RewardData> rewardData;
}

public class P_Act2030RewardData
{
	public string reward;

	public int id;

	public P_Item3[] rewards;
}
