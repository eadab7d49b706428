/*
 * Runs a dialog that speeds up either a building upgrade or a soldier production job.
 * OnShowBuilding and OnShowSoldier set the mode and target position, subscribe to that mode's time
 * and finish events, and fill the banner. Time events refresh the remaining time and the gold
 * price, and finish events for the same target close the dialog. Each item slot spends an owned
 * speed-up item, or buys and uses one with gold, with optional confirmation. The coin button
 * finishes the job at once for the displayed price. After an item speed-up, StartSpeedUpEfeect
 * starts a one-second countdown animation that Update drives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _D_SelectSpeedUp : Dialog, IUpdate
{
	/// <summary>
	/// Set in OnCreate, so it holds the most recently created instance.
	/// </summary>
	public static _D_SelectSpeedUp _instance;

	/// <summary>
	/// Item ids, paired by index with _speedTimeList and with the three _itemList slots.
	/// </summary>
	private readonly int[] _speedUpList = new int[] { 13001, 13002, 13003 };

	private readonly int[] _speedTimeList = new int[] { 300, 3600, 3600 * 12 };

	#region UI_AUTO

	private Image _icon;
	private Image _soliderIcon;
	private Text _titleText;
	private Text _nameText;
	private Text _timeText;

	private Text _iconPrice;

	private SelectSpeedUpItem[] _itemList;

	private Button _useCoinBtn;

	#endregion

	private ProduceType _type;

	private int _buildingPos;

	private P_ProduceItem _info;

	private ProduceTeamInfo _teamInfo;

	private Action<int> _callback;

	#region 加速特效

	/// <summary>
	/// Total duration of the job. It scales the animation fractions in StartSpeedUpEfeect and
	/// Update.
	/// </summary>
	private int _speedUpNeedTime;
	private bool _beginSpeedup = false;
	private float _durationValue;
	private float _curTime;
	private float _startSpeedTime;
	/// <summary>
	/// Remaining time at the last refresh, used as the baseline the animation counts down from.
	/// </summary>
	private int _totlaLeftTime;
	/// <summary>
	/// Time added by speed-ups during the current animation; it accumulates across rapid uses and
	/// Update resets it to 0 once the animation ends.
	/// </summary>
	private int _speedUpTime;
	private int _lastLeftTime;
	private int _curValue;
	private int _speedCurTime;
	private string[] _speedUpPropName = new string[3];

	#endregion

	#region Default

	public override bool IsFullScreen()
	{
		return false;
	}

	protected override void InitRef()
	{
		_icon = UguiExtension.Find<Image>(transform, "Main/Banner/Icon", true);
		_soliderIcon = UguiExtension.Find<Image>(transform, "Main/Banner/IconSolider", true);
		_titleText = UguiExtension.FindText(transform, "Main/Text", true);
		_nameText = UguiExtension.FindText(transform, "Main/Banner/NameText", true);
		_timeText = UguiExtension.FindText(transform, "Main/Banner/TimeText", true);
		_iconPrice = UguiExtension.FindText(transform, "Main/List/01/Nub/PriceText", true);
		_useCoinBtn = UguiExtension.FindButton(transform, "Main/List/01/Button", true);
		_itemList = new SelectSpeedUpItem[]
		{
			new SelectSpeedUpItem(transform.Find("Main/List/02")),
			new SelectSpeedUpItem(transform.Find("Main/List/03")),
			new SelectSpeedUpItem(transform.Find("Main/List/04")),
		};
	}

	protected override void OnCreate()
	{
		_instance = this;
		_speedUpPropName[0] = Lang.Get("5分钟加速");
		_speedUpPropName[1] = Lang.Get("1小时加速");
		_speedUpPropName[2] = Lang.Get("12小时加速");
		InitButton();
	}

	#endregion

	public override void Close()
	{
		// Unsubscribing switches on _type, so this must run while _type still matches the mode
		// AddObserver used.
		RemoveObserver();
		base.Close();
	}

	private void InitButton()
	{
		_useCoinBtn.onClick.SetListener(OnClickCoinBtn);
		_itemList[0]._btn.onClick.SetListener(() => OnClickButton(0));
		_itemList[1]._btn.onClick.SetListener(() => OnClickButton(1));
		_itemList[2]._btn.onClick.SetListener(() => OnClickButton(2));
	}

	private void AddObserver()
	{
		switch (_type)
		{
			case ProduceType.Soldier:
				EventCenter.Instance.ProduceTimeUpdate.AddListener(OnProduceTimeUpdate);
				EventCenter.Instance.ProduceFinish.AddListener(OnProduceFinish);
				break;
			case ProduceType.Building:
				EventCenter.Instance.ConstructingTimeUpdate.AddListener(OnConstructingTimeUpdate);
				EventCenter.Instance.ConstructingFinish.AddListener(OnConstructingFinish);
				break;
		}
	}

	private void RemoveObserver()
	{
		switch (_type)
		{
			case ProduceType.Soldier:
				EventCenter.Instance.ProduceTimeUpdate.RemoveListener(OnProduceTimeUpdate);
				EventCenter.Instance.ProduceFinish.RemoveListener(OnProduceFinish);
				// Only soldier mode subscribes to item updates (in OnShowSoldier), so only this
				// branch removes that listener.
				EventCenter.Instance.UpdatePlayerItem.RemoveListener(RefreshUI);
				break;
			case ProduceType.Building:
				EventCenter.Instance.ConstructingTimeUpdate.RemoveListener(OnConstructingTimeUpdate);
				EventCenter.Instance.ConstructingFinish.RemoveListener(OnConstructingFinish);
				break;
		}
	}

	private void OnConstructingFinish(P_BuildingTeamInfo data)
	{
		if (data.building_pos != _buildingPos)
		{
			return;
		}
		
		// 加这个的原因是衙门和城墙修建之后会弹出界面，这个界面会在Update的时候之后显示，但是此时还在自动关闭的检测状态中
		if (!gameObject.activeSelf)
		{
			return;
		}

		Close();
	}

	private void OnProduceFinish(ProduceType type, P_ProduceItem data)
	{
		// && binds tighter than ||, so this returns when the type differs, or when _buildingPos is
		// nonzero and differs from the event's position; a _buildingPos of 0 accepts any position.
		if (type != _type || _buildingPos != 0 && _buildingPos != data.building_pos)
		{
			return;
		}
		Close();
	}

	private void OnProduceTimeUpdate(ProduceType type, P_ProduceItem data)
	{
		if (!IsShowing)
		{
			return;
		}
		if (type != _type || _buildingPos != 0 && _buildingPos != data.building_pos)
		{
			return;
		}
		// While the animation runs, server ticks are skipped so they do not overwrite the animated
		// text and its baseline.
		if(!_beginSpeedup)
			RefreshTimeAndPrice(data.left_time);
	}

	private void OnConstructingTimeUpdate(P_BuildingTeamInfo info)
	{
		if (!IsShowing)
		{
			return;
		}
		if (_buildingPos != info.building_pos)
		{
			return;
		}
		if(!_beginSpeedup)
			RefreshTimeAndPrice(info.GetLeftTime());
	}

	private void RefreshTimeAndPrice(int leftTime)
	{
		// Clamps negatives to 0 and resets all animation baselines to this value. The price text
		// written here is later parsed back as the coin-button cost.
		leftTime = Mathf.Max(0, leftTime);
		_curValue = leftTime;
		_lastLeftTime = _totlaLeftTime = leftTime;
		_lastLeftTime = Mathf.Max(0, _lastLeftTime);
		_timeText.text = GLobal.TimeFormat(leftTime);
		_iconPrice.text = "" + DataItem.GetGoldConsumeBuyTime(leftTime, _type);
	}

	public void OnShowBuilding(int buildingPos, Action<int> callback = null)
	{
		_buildingPos = buildingPos;
		_type = ProduceType.Building;
		_info = null;
		_teamInfo = null;
		_callback = callback;
		var info = Uinfo.Instance.BuildingTeam.GetInfo(buildingPos);
		// Reads total_time from the building's team info, so that info must exist for the
		// position.
		_speedUpNeedTime = info.total_time;
		AddObserver();
		InitUI();
		var speed5Min = new S_SpeedUpDirectBtn(_useCoinBtn, _type);
		ExposedUI.Expose(speed5Min);
		var speed = new S_SpeedUp5MinBtn(_itemList[0]._btn, _type, buildingPos);
		ExposedUI.Expose(speed);
		// Called after AddObserver, so the handlers are in place before it runs.
		Uinfo.Instance.BuildingTeam.ExtraUpdateTime();
	}

	public void OnShowSoldier(P_ProduceItem info, ProduceTeamInfo teamInfo)
	{
		_buildingPos = info.building_pos;
		_info = info;
		_teamInfo = teamInfo;
		_type = ProduceType.Soldier;
		_speedUpNeedTime = info.total_time;
		AddObserver();
		InitUI();
		var speed5Min = new S_SpeedUpDirectBtn(_useCoinBtn, _type);
		ExposedUI.Expose(speed5Min);
		var speed = new S_SpeedUp5MinBtn(_itemList[0]._btn, _type, _buildingPos);
		ExposedUI.Expose(speed);
		// Only soldier mode refreshes the slots when bag items change.
		EventCenter.Instance.UpdatePlayerItem.AddListener(RefreshUI);
		teamInfo.ExtraUpdateTime();
	}

	private void InitUI()
	{
		switch (_type)
		{
			case ProduceType.Soldier:
				_titleText.text = Lang.Get("征兵加速");
				_nameText.text = string.Format(Lang.Get("士兵") +" ×{0}", _info.count);
				_soliderIcon.gameObject.SetActive(true);
				_icon.gameObject.SetActive(false);
				break;
			case ProduceType.Building: 
				var info = Uinfo.Instance.Building.GetBuildingInfo(_buildingPos);
				_titleText.text = Lang.Get("建筑升级加速");
				_nameText.text = string.Format(Lang.Get("{0} Lv.{1} -> Lv.{2}"), Cfg.Building.GetBuildingName(info.building_type), info.building_level, info.building_level + 1);
				var type = Cfg.Building.GetBuildingTypeByPos(_buildingPos);
				_icon.sprite = Cfg.Building.GetBuildingIcon(type);
				_icon.gameObject.SetActive(true);
				_soliderIcon.gameObject.SetActive(false);
				break;
		}
		// _itemList and _speedUpList both have three entries, so slot i shows item i.
		for (int i = 0; i < _itemList.Length; i++)
		{
			_itemList[i].Init(_speedUpList[i]);
		}
	}

	public void RefreshUI()
	{
		for (int i = 0; i < _itemList.Length; i++)
		{
			_itemList[i].RefreshUI(_speedUpList[i]);
		}
	}

	/// <summary>
	/// count decides the path. With none owned, the SPEEDUP_BUYANDUSE prompt flag chooses between
	/// buying at once after a gold check and a confirmation dialog. With the item owned, it is used
	/// directly, and count &gt; 0 tells the server whether the item was owned. Building mode also
	/// passes the gained time to _callback, while soldier mode refreshes the item slots instead.
	/// </summary>
	private void OnClickButton(int index)
	{
		Game.Instance.AudioManager.PlaySound(AudioType.SoundEffect, 9);

		var count = Uinfo.Instance.Bag.GetItemCount(_speedUpList[index]);

		var price = _itemList[index].GetPrice();

		switch (_type)
		{
			case ProduceType.Building:
				if (count <= 0)
				{
					var opcode = (int)PromptDataType.SPEEDUP_BUYANDUSE;
					bool prompt = Uinfo.Instance.Prompt.GetValue(opcode);
					if (!prompt)
					{
						if (new ItemGold(price).CheckWithFalseHandle())
						{
							Uinfo.Instance.BuildingTeam.SpeedUpByProp(
								_buildingPos,
								_speedUpList[index],
								 count > 0,
								_speedTimeList[index],
								(time) =>
								{
									Game.Instance.AudioManager.PlaySound(AudioType.SoundEffect, 74);
									MessageManager.Show(string.Format(Lang.Get("购买  {0}x{1} ,并成功使用"), Cfg.Item.GetItemName(_speedUpList[index]), 1));
									StartSpeedUpEfeect(time);
									if (_callback != null)
										_callback(time);
								}
							);

						}
					}
					else
					{
						var show = _AlertWithPrompt.YesNo(
						string.Format(Lang.Get("确定花费{0}氪晶进行{1}吗？"), price, _speedUpPropName[index]), 
						price,
						prompt);
						show.SetYesCallbackWithPrompt(() =>
						{
							// The checkbox choice is saved before the gold check, so it persists
							// even when the player lacks gold.
							Uinfo.Instance.Prompt.SetPrompt(opcode, show.setPrompt);
							if (new ItemGold(price).CheckWithFalseHandle())
							{
								show.Close();
								Uinfo.Instance.BuildingTeam.SpeedUpByProp(
								_buildingPos,
								_speedUpList[index],
								count > 0,
								_speedTimeList[index],
								(time) =>
								{
									Game.Instance.AudioManager.PlaySound(AudioType.SoundEffect, 74);
									MessageManager.Show(string.Format(Lang.Get("购买  {0}x{1} ,并成功使用"), Cfg.Item.GetItemName(_speedUpList[index]), 1));
									StartSpeedUpEfeect(time);
									if (_callback != null)
										_callback(time);
								}
								);
							}
							else
								show.Close();
						});
					}
				}
				else
				{
					Uinfo.Instance.BuildingTeam.SpeedUpByProp(
						_buildingPos,
						_speedUpList[index],
						 count > 0,
						_speedTimeList[index],
						(time) =>
						{
							Game.Instance.AudioManager.PlaySound(AudioType.SoundEffect, 74);
							MessageManager.Show(string.Format(Lang.Get("完成加速")));
							StartSpeedUpEfeect(time);
							if (_callback != null)
								_callback(time);
						}
					);
				}
				
				break;
			case ProduceType.Soldier:
				if (count <= 0)
				{
					var opcode = (int)PromptDataType.SPEEDUP_BUYANDUSE;
					bool prompt = Uinfo.Instance.Prompt.GetValue(opcode);
					if (!prompt)
					{
						if (new ItemGold(price).CheckWithFalseHandle())
						{
							_teamInfo.SpeedUpByProp(_info,
								_speedUpList[index],
								 count > 0,
								_speedTimeList[index],
								(time) =>
								{
									Game.Instance.AudioManager.PlaySound(AudioType.SoundEffect, 74);
									RefreshUI();
									MessageManager.Show(string.Format(Lang.Get("购买  {0}x{1} ,并成功使用"), Cfg.Item.GetItemName(_speedUpList[index]), 1));
									StartSpeedUpEfeect(time);
								});
						}
					}
					else
					{
						var show = _AlertWithPrompt.YesNo(
						string.Format(Lang.Get("确定花费{0}氪晶进行{1}吗？"), price, _speedUpPropName[index]),
						price,
						prompt);
						show.SetYesCallbackWithPrompt(() =>
						{
							Uinfo.Instance.Prompt.SetPrompt(opcode, show.setPrompt);
							if (new ItemGold(price).CheckWithFalseHandle())
							{
								show.Close();
								_teamInfo.SpeedUpByProp(_info,
								_speedUpList[index],
								 count > 0,
								_speedTimeList[index],
								(time) =>
								{
									Game.Instance.AudioManager.PlaySound(AudioType.SoundEffect, 74);
									RefreshUI();
									MessageManager.Show(string.Format(Lang.Get("购买  {0}x{1} ,并成功使用"), Cfg.Item.GetItemName(_speedUpList[index]), 1));
									StartSpeedUpEfeect(time);
								});

							}
							else
								show.Close();
						});
					}
				}
				else
				{
					_teamInfo.SpeedUpByProp(_info,
								_speedUpList[index],
								 count > 0,
								_speedTimeList[index],
								(time) =>
								{
									Game.Instance.AudioManager.PlaySound(AudioType.SoundEffect, 74);
									RefreshUI();
									MessageManager.Show(string.Format(Lang.Get("征兵加速")));
									StartSpeedUpEfeect(time);
								});
				}
				break;
		}
	}

	private void OnClickCoinBtn()
	{
		// The cost is parsed from the price label written by RefreshTimeAndPrice or
		// StartSpeedUpEfeect, so that label must hold a plain integer.
		int cost = int.Parse(_iconPrice.text);
		switch (_type)
		{
			case ProduceType.Building:
				if (!Uinfo.Instance.Prompt.GetValue((int)PromptDataType.BUILDING_SPEED))
				{
					if (new ItemGold(cost).CheckWithFalseHandle())
					{
						Uinfo.Instance.BuildingTeam.SpeedUp(_buildingPos, () =>
						{
							Game.Instance.AudioManager.PlaySound(AudioType.SoundEffect, 74);
							MessageManager.Show(Lang.Get("完成加速"));
						});
					}
				}
				else
				{				
					var opcode = (int)PromptDataType.BUILDING_SPEED;
					bool prompt = Uinfo.Instance.Prompt.GetValue(opcode);
					var show = _AlertWithPrompt.YesNo(
						string.Format(Lang.Get("确定花费{0}氪晶立即完成加速{1}吗？"), cost, Cfg.Building.GetBuildingName(Uinfo.Instance.Building.GetBuildingInfo(_buildingPos).building_type)),
						cost,
						prompt);
					show.SetYesCallbackWithPrompt(() =>
					{
						Uinfo.Instance.Prompt.SetPrompt(opcode, show.setPrompt);
						// The confirm callback re-parses the label at click time, so the gold
						// check uses the current price, while the message keeps the cost from when
						// the dialog opened.
						if (new ItemGold(int.Parse(_iconPrice.text)).CheckWithFalseHandle())
						{
							show.Close();
							Uinfo.Instance.BuildingTeam.SpeedUp(_buildingPos, () =>
							{
								Game.Instance.AudioManager.PlaySound(AudioType.SoundEffect, 74);
								MessageManager.Show(Lang.Get("完成加速"));
							});					
						}
						else
							show.Close();
					});
				}
				break;
			case ProduceType.Soldier:
				if (!Uinfo.Instance.Prompt.GetValue((int)PromptDataType.SOLDIER_SPEED))
				{
					if (new ItemGold(cost).CheckWithFalseHandle())
					{
						_teamInfo.Speedup(_info.id, () =>
						{
							Game.Instance.AudioManager.PlaySound(AudioType.SoundEffect, 74);
							MessageManager.Show(Lang.Get("完成加速"));
						});
					}
				}
				else
				{			
					var opcode = (int)PromptDataType.SOLDIER_SPEED;
					bool prompt = Uinfo.Instance.Prompt.GetValue(opcode);
					var show = _AlertWithPrompt.YesNo(
						string.Format(Lang.Get("确定花费{0}氪晶立即完成加速{1}吗？"), cost, _nameText.text),
						cost,
						prompt);
					show.SetYesCallbackWithPrompt(() =>
					{
						Uinfo.Instance.Prompt.SetPrompt(opcode, show.setPrompt);
						if (new ItemGold(int.Parse(_iconPrice.text)).CheckWithFalseHandle())
						{
							show.Close();
							_teamInfo.Speedup(_info.id, () =>
							{
								Game.Instance.AudioManager.PlaySound(AudioType.SoundEffect, 74);
								MessageManager.Show(Lang.Get("完成加速"));
							});

						}
						else
							show.Close();
					});
				}
				break;
		}
	}

	private void StartSpeedUpEfeect(int speedUpTime)
	{
		// Example: _speedUpNeedTime 3600, _totlaLeftTime and _curValue both 1000, and a 300-second
		// item. _speedUpTime becomes 300 and _durationValue becomes 300/3600, about 0.083. At 0.5s
		// Update shows max(1000-150, 700) = 850, and at 1s it settles on 700.
		_startSpeedTime = Time.unscaledTime;
		_speedUpTime += speedUpTime;
		_durationValue = (float)(_speedUpTime - _speedCurTime) / (float)_speedUpNeedTime;
		_lastLeftTime = _curValue;
		_beginSpeedup = true;
		// The price is computed from the baseline minus this speed-up's time.
		var leftTime = Mathf.Max(0, _totlaLeftTime - speedUpTime);
		_iconPrice.text = "" + DataItem.GetGoldConsumeBuyTime(leftTime, _type);
	}

	public void Update()
	{
		if (_beginSpeedup)
		{
			_curTime = Time.unscaledTime;
			var time = _curTime - _startSpeedTime;
			// The animation runs for one second of unscaled time, so it is not affected by a
			// paused timescale.
			if (time < 1f)
			{
				var v = Mathf.Lerp(0f, _durationValue, time / 1f);
				var timeInter = (int)(v * _speedUpNeedTime);
				_speedCurTime = timeInter;
				// The floor stops the animated value from dropping below the final remaining time.
				_curValue = Math.Max(_lastLeftTime - timeInter, _totlaLeftTime - _speedUpTime);
				_timeText.text = GLobal.TimeFormat(_curValue);
				#region 表现 时间数字大小
				// Mathf.Lerp clamps t to 0..1, so the size reaches only about 29 at 0.1s, jumps to
				// 38 and holds there until 0.5s, then shrinks back to 28 at 1s (for example, 35 at
				// 0.75s).
				if (time <= 0.1)
				{
					var f = Mathf.Lerp(28f, 38f, time);
					_timeText.fontSize = (int)f;
				}
				else
				{
					var f = Mathf.Lerp(38f, 28f, (time - 0.5f));
					_timeText.fontSize = (int)f;
				}
				#endregion
			}
			else
			{
				// Snaps to the exact final value and ends the animation.
				var v = Mathf.Max(0, _totlaLeftTime - _speedUpTime);
				_timeText.text = GLobal.TimeFormat(v);
				_beginSpeedup = false;
			}
		}
		else
		{
			// Resets the accumulators while idle, so the next animation starts from zero.
			_speedCurTime = 0;
			_speedUpTime = 0;
		}
	}

	private void SetButtonState(bool isShow)
	{
		foreach (var item in _itemList)
		{
			item._btn.gameObject.SetActive(isShow);
		}
		_useCoinBtn.gameObject.SetActive(isShow);
	}
}
