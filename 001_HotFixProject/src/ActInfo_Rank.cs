/*
 * Data shapes for a ranked activity: a ranking list with the player's own row, reward tiers by
 * rank range and a settle time. Each user row nests a rank item whose hasGet map starts empty,
 * with room for eight entries.
 */
using System.Collections.Generic;

public class P_dataActRank
{
	public List<P_RankUserData> act_data;

	public List<P_RewardData> cfg_data;

	public P_RankUserData my_info;

	public int reward_ts;
}

public class P_RankUserData
{
	public int uid;

	public string data;

	public int do_number;

	public int cur_rank;

	public P_ActRankItem rankItem;
}

public class P_ActRankItem
{
	public int map_step;

	public string uname;

	public string get_reward;

	public int history_rank;

	public int ustate;

	public Dictionary<int, bool> hasGet = new Dictionary<int, bool>(8);
}

public class P_RewardData
{
	public string reward;

	public int max_rank;

	public int step;

	public int min_rank;

	public int id;

	public int aid;

	public P_Item3[] rewards;

	public int state;
}
