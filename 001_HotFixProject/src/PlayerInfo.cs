/*
 * Keeps the player's profile record (Info) in step with the server. Refresh replaces the whole
 * record, while push messages, a time tick and purchase replies change single fields and broadcast
 * matching EventCenter events. Info stays null until Refresh or CreateEmpty sets it. The tick
 * handler, the push handler and AddHonor return early on null, but the other mutators use Info
 * directly. Level changes from either a refresh or a push go through CompareLv, which broadcasts
 * the experience gained and, on a level change, also raises a level-up event and sends an SDK
 * submission.
 */
using System;

public class PlayerInfo : UniqueModule
{
	private int _defaultNeedTili = -1;
	private bool _hasInited;
	/// <summary>
	/// True while a refetch started by the tick is pending, so only one refill request is in flight
	/// at a time.
	/// </summary>
	private bool _hasSend;

	private bool _hasNewFeature;
	/// <summary>
	/// Time value from the previous tick; 0 means no tick has been seen yet.
	/// </summary>
	private long _lastTime;

	public P_PlayerInfo Info { get; private set; }

	public override void Begin()
	{
		TimeManager.Instance.TimePass += UpdateTili;
	}

	#region func
	public void RefreshProtectTs(Action callback = null)
	{
		Rpc.Send<int>("getCastleProtectTs", null, ts =>
		{
			Info.protect_ts = ts;

			if (callback != null)
				callback();
		});
	}

	private void UpdateTili(long time)
	{
		Action act = null;

		if (Info == null)
		{
			return;
		}
		// The first tick after Info exists only records the baseline, so the countdown is not cut
		// by the whole absolute time value.
		if (_lastTime == 0)
		{
			_lastTime = time;
			return;
		}
		if (time > _lastTime)
		{
			// Elapsed time counts down the refill timer: with _lastTime 1000 and time 1003,
			// u_tili_left_ts drops by 3.
			Info.u_tili_left_ts -= (int) (time - _lastTime);
			_lastTime = time;
			// Once the timer passes zero while below 100 points, one point is added locally and
			// the record is refetched. The refetch's completion clears _hasSend, which allows the
			// next refill.
			if (Info.u_tili_left_ts < 0 && !_hasSend && Info.u_tili < 100)
			{
				AddTili(1);
				_hasSend = true;
				act = () => _hasSend = false;
				Refresh(act);
			}
		}
	}

	public void Refresh(Action onFinish)
	{
		Action<P_PlayerInfo> r = playerInfo =>
		{
			if (Info != null)
			{
				// Compares against the previous record so that a full refresh still announces any
				// experience or level gained in between.
				CompareLv(Info.uexp, playerInfo.uexp, Info.ulevel,
					playerInfo.ulevel);
			}
			Info = playerInfo;
			Info.old_power = Info.upower;

			if (!_hasInited)
			{
				// Subscribed here rather than in Begin, so pushes are only handled once a record
				// exists. The flag prevents duplicate subscriptions on later refreshes.
				EventCenter.Instance.Push.AddListener(OnPlayerInfoChangeByPush);
				_hasInited = true;
			}

			if (onFinish != null)
				onFinish();
		};

		Rpc.Send("getPlayerInfo", null, r);
	}

	private void OnPlayerInfoChangeByPush(int opCode, string data)
	{
		if (Info == null)
		{
			return;
		}
		switch (opCode)
		{
			case 2024:
				OnPlayerExpChange(data);
				break;
			case 2036:
				OnPlayerPowerChange(data);
				break;
			case 2034:
				OnCastlePostionChange(data);
				break;
			case 2037:
				OnPlayerTiliChange(data);
				break;
		}
	}

	private void OnPlayerExpChange(string data)
	{
		// The payload is "level,exp": "12,340" sets ulevel 12 and uexp 340. The old values are
		// captured first so CompareLv can compute the gain.
		string[] fields = data.Split(',');
		int level = Convert.ToInt32(fields[0]);
		int exp = Convert.ToInt32(fields[1]);
		int oldExp = Info.uexp;
		int oldLv = Info.ulevel;
		Info.uexp = exp;
		Info.ulevel = level;
		CompareLv(oldExp, exp, oldLv, level);
	}

	private void CompareLv(int oldExp, int newExp, int oldLv, int newLv)
	{
		int deltaExp;
		bool isLvUp = false;
		// Across a level change the gain is measured in cumulative experience. If GetNeedExpTotal
		// gives 500 for level 5 and 600 for level 6, going from 5/80 to 6/20 yields
		// 600+20-(500+80) = 40.
		if (newLv != oldLv)
		{
			isLvUp = true;
			deltaExp = Cfg.Role.GetNeedExpTotal(newLv) + newExp -
			           (Cfg.Role.GetNeedExpTotal(oldLv) + oldExp);
		}
		else
		{
			deltaExp = newExp - oldExp;
		}

		// A zero delta, such as a refresh with unchanged values, broadcasts nothing.
		if (deltaExp != 0)
		{
			EventCenter.Instance.UpdatePlayerExp.Broadcast(deltaExp);
		}

		if (isLvUp)
		{
			EventCenter.Instance.PlayerLvUp.Broadcast();
			PlatformSdk.GetInstance().SubmitUinfo(SdkHelper.CreatePlayerInfo());
		}
	}

	public void AddGold(int gold)
	{
		Info.ugold += gold;
		EventCenter.Instance.UpdateGold.Broadcast();
	}

	public void AddGoldWithoutBroadCast(int gold)
	{
		Info.ugold += gold;
	}

	public void BuyTili(Action callback)
	{
		Action<P_BuyTili> r = data =>
		{
			// The reply is authoritative: buy count, next price, points and timer are all copied
			// from it, and the daily-action copy of the buy count is kept in step.
			Uinfo.Instance.DailyAction.Info.tili_buy = data.u_tili_buy_count;
			Info.u_tili_buy_need_gold = data.u_tili_buy_need_gold;
			Info.u_tili_buy_count = data.u_tili_buy_count;
			Info.u_tili = data.u_tili;
			Info.u_tili_left_ts = data.u_tili_left_ts;
			// Deducting through AddGold also broadcasts the gold update.
			AddGold(-data.gold);
			MessageManager.Show(Lang.Get("购买成功，行动力+100"));
			EventCenter.Instance.UpdatePlayerTili.Broadcast();
			if (callback != null)
				callback();
		};

		Rpc.SendWithTouchBlocking("buyUserTili", null, r);
	}

	public void AddHonor(int honor)
	{
		if (Info == null)
			return;

		Info.uface += honor;
		EventCenter.Instance.UpdatePlayerHonor.Broadcast();
	}

	public void UpgradeOfficeLv()
	{
		Info.uoffice_lv++;
		EventCenter.Instance.UpdatePlayerOffice.Broadcast();
	}

	public void AddTili(int tili)
	{
		Info.u_tili += tili;
		EventCenter.Instance.UpdatePlayerTili.Broadcast();
	}

	public void AddTiliWithoutBroadCast(int tili)
	{
		Info.u_tili += tili;
	}

	public void TryBuyTili(Action callback)
	{
		TryBuyTili(callback, _defaultNeedTili);
	}

	private void CheckTiliEnough(Action callback, int needNum)
	{
		// 判断行动力足够
		if (Uinfo.Instance.Player.Info.u_tili > needNum)
		{
			// Reached only when u_tili is strictly greater than needNum, so with the default of -1
			// any non-negative amount passes. An open buy-prop dialog is closed before the
			// callback runs.
			if (DialogManager.IsDialogShown("_D_BuyProp"))
				DialogManager.CloseDialog<_D_BuyProp>();
			
			if (callback != null)
				callback();
		}
		else
		{
			DoBuyTili(callback, needNum);
		}
	}

	// 购买行动力,弹确认是否跳转窗口
	private void DoBuyTili(Action callback, int needNum)
	{
		DialogManager.Show<_D_JumpConfirm>().OnShow(JumpType.AF);
	}

	public void TryBuyTili(Action callback, int needNum)
	{
		int buyTili = Uinfo.Instance.DailyAction.MaxTiliBuyCount;
		int actTiliBuyCount = Uinfo.Instance.Player.Info.u_tili_buy_count;
		// Once today's purchases reach the daily maximum from DailyAction, only a message is
		// shown. Otherwise the jump-confirm dialog opens.
		if (actTiliBuyCount >= buyTili)
		{
			MessageManager.Show(Lang.Get("今日购买行动力次数已用尽！"));
			return;
		}

		DialogManager.Show<_D_JumpConfirm>().OnShow(JumpType.AF);
	}

	// 购买道具
	public void BuyItem(int itemid, int count, Action callback)
	{
		string param = Json.ToJsonString(itemid, count);

		Rpc.SendWithTouchBlocking<int>("buyItem", param,
			cost =>
			{
				// 行动力道具特殊处理
				if (itemid == 13)
				{
					Uinfo.Instance.Player.Info.u_tili += 100;
				}
				else
				{
					Uinfo.Instance.AddItem(itemid, count);
				}

				// The server-reported cost is deducted after either branch, which also broadcasts
				// the gold update.
				AddGold(-cost);

				if (callback != null)
					callback();
			});
	}

	private void OnPlayerPowerChange(string data)
	{
		Info.upower = int.Parse(data);
		Info.old_power = Info.upower;
		EventCenter.Instance.UpdatePlayerPower.Broadcast();
	}

	private void OnPlayerTiliChange(string data)
	{
		Info.u_tili = int.Parse(data);
		EventCenter.Instance.UpdatePlayerTili.Broadcast();
	}

	private void OnCastlePostionChange(string data)
	{
		int newId = int.Parse(data);
		// The old id is read before it is overwritten, so MovePlanet listeners receive both the
		// old and the new castle.
		int oldId = Info.castle_id;
		Info.castle_id = newId;
		EventCenter.Instance.MovePlanet.Broadcast(oldId, new P_MovePlanet(newId, 1));
	}

	public void CreateEmpty()
	{
		Info = new P_PlayerInfo();
	}

	public string GetStateName()
	{
		switch (Info.ustate)
		{
			// ustate 1 and 2 map to their own names; every other value, including 0, falls through
			// to the default name.
			case 1:
				return Lang.Get("帝国");
			case 2:
				return Lang.Get("联邦");
			default:
				return Lang.Get("共和国");
		}
	}

	public void SelectHeadFrame(int itemId, Action ac)
	{
		Action<int> r = data =>
		{
			Info.photo_frame = itemId;

			if (ac != null)
				ac();
		};

		Rpc.SendWithTouchBlocking("selectHeadFrame", Json.ToJsonString(itemId), r);
	}

	#endregion
}
