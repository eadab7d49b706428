using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ranking payload for activity 2029: the player's own entry plus the list of ranked entries.
/// </summary>
public class P_Act2029DataList
{
	public P_Act2029Item my_rank;

	public List<P_Act2029Item> rank_list;
}

public class P_Act2029Item
{
	public int uid;

	public string uname;

	public int rank;

	public int upower_history;

	public string get_reward;

	/// <summary>
	/// Created empty with initial capacity 4, so a new item never has a null hasGet.
	/// </summary>
	public Dictionary<int, bool> hasGet = new Dictionary<int, bool>(4);
}
