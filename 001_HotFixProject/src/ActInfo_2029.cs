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

/// <summary>
/// Activity 2029: power ranking. The ranking is fetched on demand; rewards are paid by rank tier
/// once the ranking is settled (freshts).
/// </summary>
public class ActInfo_2029 : ActivityInfo
{
	public P_Act2029DataList _data2029 = new P_Act2029DataList { my_rank = new P_Act2029Item(), rank_list = new List<P_Act2029Item>() };

	/// <summary>
	/// Reward text ("id|count,…") by tier, tier 1 first.
	/// </summary>
	public Dictionary<int, string> _rewardData = new Dictionary<int, string>();

	/// <summary>
	/// Highest rank of each tier, tier 1 first (avalue "rank_lv", e.g. "1,3,10,50").
	/// </summary>
	private readonly List<int> _rankLv = new List<int>();

	/// <summary>
	/// When the ranking is settled and the rewards open.
	/// </summary>
	public long freshts;

	public override void InitUnique()
	{
		_rankLv.Clear();
		string lv = GetValue("rank_lv");
		if (!string.IsNullOrEmpty(lv))
		{
			foreach (var s in lv.Split(','))
				_rankLv.Add(int.Parse(s));
		}
		_rewardData.Clear();
		if (_data.rewards != null)
		{
			for (int i = 0; i < _data.rewards.Count; i++)
			{
				string reward;
				if (_data.rewards[i].TryGetValue("reward", out reward))
					_rewardData[i + 1] = reward;
			}
		}
		string ts = GetValue("reward_ts");
		freshts = string.IsNullOrEmpty(ts) ? _data.endts : long.Parse(ts);
	}

	/// <summary>
	/// Tier of a rank (1 = best); 0 when the rank earns nothing.
	/// </summary>
	public int GetRankLv(int rank)
	{
		if (rank <= 0)
			return 0;
		for (int i = 0; i < _rankLv.Count; i++)
		{
			if (rank <= _rankLv[i])
				return i + 1;
		}
		return 0;
	}

	public override bool IsAvaliable()
	{
		int lv = GetRankLv(_data2029.my_rank.rank);
		return lv > 0 && TimeManager.ServerTimestamp >= freshts && !_data2029.my_rank.hasGet.ContainsKey(lv);
	}

	/// <summary>
	/// Fetches the ranking; the screen redraws on UpdateActivityUI.
	/// </summary>
	public void RefreshAct()
	{
		Rpc.Send<P_Act2029DataList>("getAct2029RankInfo", null, data =>
		{
			// get_reward lists the tiers already claimed ("1,2").
			if (!string.IsNullOrEmpty(data.my_rank.get_reward))
			{
				foreach (var s in data.my_rank.get_reward.Split(','))
					data.my_rank.hasGet[int.Parse(s)] = true;
			}
			_data2029 = data;
			EventCenter.Instance.UpdateActivityUI.Broadcast(_aid);
		});
	}

	public void GetAct2029Reward(int level, System.Action callback)
	{
		Rpc.SendWithTouchBlocking<P_ActCommonReward>("getAct2029Reward", Json.ToJsonString(level), data =>
		{
			_data2029.my_rank.hasGet[level] = true;
			GainReward(data);
			if (callback != null)
				callback();
			EventCenter.Instance.RemindActivity.Broadcast(_aid, IsAvaliable());
		});
	}
}
