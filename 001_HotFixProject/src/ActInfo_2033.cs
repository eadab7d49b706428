/*
 * Runs a ticket lottery alongside a gift shop. InitUnique parses both lists from the activity
 * config into _info, builds the reward array and sets the red point flag from the shop.
 * SendStartLottory asks the server for a draw and spends one ticket locally. It then stores the
 * won entry's position in RewardIndex, runs the callback and rebroadcasts the reminder state.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class ActInfo_2033 : ActivityInfo
{
	private const int TicketId = 30008;

	public P_Act2033UserData _info;

	private Dictionary<string, string> _reward;

	public P_Item3[] _rewards;

	public int RewardIndex;

	public bool isShow;

	/// <summary>
	/// Returns true as soon as any shop entry has a non-zero sell_count.
	/// </summary>
	private bool InitRedPoint()
	{
		for (int i = 0; i < this._info.cfg_shop.Count; i++)
		{
			int sell_count = this._info.cfg_shop[i].sell_count;
			bool flag = sell_count != 0;
			if (flag)
			{
				return true;
			}
		}
		return false;
	}

	public int LeftTickets()
	{
		return (int)Uinfo.Instance.Bag.GetItemCount(30008);
	}

	public override void InitUnique()
	{
		bool flag = this._info == null;
		if (flag)
		{
			this._info = new P_Act2033UserData();
		}
		// Order matters here: InitRedPoint reads cfg_shop, so the lists must be parsed first.
		this.GiftBagInfo();
		this.GetLottoryInfo();
		this.isShow = this.InitRedPoint();
	}

	private void GiftBagInfo()
	{
		this._info.cfg_shop = JsonMapper.ToObject<List<P_GiftBag>>(this._data.avalue["cfg_shop"].ToString());
	}

	private void GetLottoryInfo()
	{
		this._info.cfg_reward = JsonMapper.ToObject<List<P_Lottery>>(this._data.avalue["cfg_reward"].ToString());
		// Fixed ten slots filled in config order; slots past the config count stay null.
		this._rewards = new P_Item3[10];
		for (int i = 0; i < this._info.cfg_reward.Count; i++)
		{
			P_Item3 p_Item = new P_Item3
			{
				itemid = this._info.cfg_reward[i].itemid,
				count = this._info.cfg_reward[i].count
			};
			this._rewards[i] = p_Item;
		}
	}

	public override bool IsAvaliable()
	{
		return !this.isShow || this.LeftTickets() > 0;
	}

	public void SendStartLottory(Action ac)
	{
		Rpc.SendWithTouchBlocking<List<Dictionary<string, int>>>("drawReward", null, delegate(List<Dictionary<string, int>> data)
		{
			Uinfo.Instance.AddItem(30008, -1, false);
			for (int i = 0; i < this._info.cfg_reward.Count; i++)
			{
				// Only the first returned item is matched; if several entries match, the last one
				// wins, and with no match RewardIndex keeps its old value.
				bool flag = data[0]["itemid"] == this._info.cfg_reward[i].itemid && data[0]["count"] == this._info.cfg_reward[i].count && data[0]["place"] == this._info.cfg_reward[i].place;
				if (flag)
				{
					this.RewardIndex = i;
				}
			}
			bool flag2 = ac != null;
			if (flag2)
			{
				ac();
			}
			EventCenter.Instance.RemindActivity.Broadcast(this._aid, this.IsAvaliable());
		});
	}
}
