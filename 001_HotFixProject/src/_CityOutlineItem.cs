/*
 * Drives one row of the city outline panel, switching it between three child panels: LockTip
 * (locked or expired), Unlock (a running job with a progress bar and a speed-up button) and Free
 * (idle). The constructor collects the widgets, and a caller then picks one Init method to bind
 * the row to auto-build, a building team, a robot buff, tech research, soldier production or
 * material production. Those Init methods hook TimePassSecond or EventCenter events, so the
 * matching Update method redraws the row about once a second. Each Update method records which
 * item is running (_btinfo, _produceTeam, _soldierProduceItem, _matProduceItem, _isSpeedUpFree),
 * and the speed-up click handlers read those fields later, so a click acts on the state from the
 * last refresh.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _CityOutlineItem
{
	public Transform transform;
	
	public GameObject gameObject;
	
	private Transform _tipLock;
	
	private Button _btnBuyBuildingTeam;
	
	private Transform _unlock;
	
	private Slider _slider;
	
	private Button _btnGo;
	
	private Button _btnToBuilding;
	
	private Image _imgGo;
	
	private Button _btnStartBuild;

	private Button _btnStopBuild;
	
	private Button _btnResumeBuild;
	
	private Text _textName;
	
	private Text _textProcess;
	
	private Text _textFreeProcess;
	
	private Text _textSliderTime;
	
	private Transform _free;
	
	private Text _textFreeTip;

	private Button _btnEnable;
	
	private Text _texLockTip;
	
	/// <summary>
	/// Copy of AutoBuildingTeam.IsOpen() from the last UpdateAutoBuildingInfo; StopAutoBuild and
	/// ResumrAutoBuild check it so they only request a change away from the current state.
	/// </summary>
	private bool _auto = false;
	
	/// <summary>
	/// Set by UpdateProgress and UpdateTechTime and read by OnClickSpeedUp, so a click follows the
	/// last redraw rather than fresh data.
	/// </summary>
	private bool _isSpeedUpFree = false;

	/// <summary>
	/// Building-team entry last drawn by UpdateProgress; its building_pos keys the free speed-up
	/// request and the speed-up dialog.
	/// </summary>
	private P_BuildingTeamInfo _btinfo = null;
	
	
	
	/// <summary>
	/// 0 binds the row to team_id 1 and 1 binds it to team_id 2, which also depends on
	/// IsSecondTeamEnable.
	/// </summary>
	private int _constructingType;

	/// <summary>
	/// Stays null until VIP function 20 is active and Talent returns res info; while it is null the
	/// robot row is hidden.
	/// </summary>
	private P_TalentInfo _resTalent = null;

	
	
	/// <summary>
	/// Shared by the tech, camp and material modes: every Update method overwrites it, and
	/// TechSpeedUp and MatProduceSpeedUp read it.
	/// </summary>
	private ProduceTeamInfo _produceTeam;
	
	private int _studyingId = 0;

	private P_TalentInfo _techTalent;

	/// <summary>
	/// One-based camp index; the building type is 21 + _campType - 1.
	/// </summary>
	private int _campType = 0;

	private P_ProduceItem _soldierProduceItem = null;

	private P_ProduceItem _matProduceItem;
	
	/// <summary>
	/// Each widget group is looked up only when its parent node exists, so a row without that
	/// subtree keeps those fields null. The three LockTip lookups use the same path and therefore
	/// hold the same button. When Free exists, its Button later replaces _btnToBuilding.
	/// </summary>
	public _CityOutlineItem(Transform t)
	{
		transform = t;
		gameObject = t.gameObject;
		_tipLock = t.Find("LockTip");
		if (_tipLock != null)
		{
            _btnBuyBuildingTeam = UguiExtension.FindButton(t, "LockTip/Button");
            _btnEnable = UguiExtension.FindButton(t, "LockTip/Button");
			_btnToBuilding = UguiExtension.FindButton(t, "LockTip/Button");
			_texLockTip = UguiExtension.FindText(t, "LockTip/Text");
		}
		
		_unlock = t.Find("Unlock");
		if (_unlock != null)
		{
            _slider = UguiExtension.Find<Slider>(t, "Unlock/Slider");
            _btnGo = UguiExtension.FindButton(t, "Unlock/Button");
            _imgGo = UguiExtension.FindImage(t, "Unlock/Button");
            _textName = UguiExtension.FindText(t, "Unlock/Name");
            _textProcess = UguiExtension.FindText(t, "Unlock/Process");
            _textSliderTime = UguiExtension.FindText(t, "Unlock/Slider/ProcessTime");
		}

        // These three are looked up whether or not their parents exist.
        _btnResumeBuild = UguiExtension.FindButton(t, "Free/ResumeBuild");
        _btnStopBuild = UguiExtension.FindButton(t, "Unlock/StopBuild");
        _btnStartBuild = UguiExtension.FindButton(t, "LockTip/StartBuild");
		
		_free = t.Find("Free");
		if (_free != null)
		{
			_textFreeTip = UguiExtension.FindText(t, "Free/FreeTip");
            _textFreeProcess = UguiExtension.FindText(t, "Free/Process");
            _btnToBuilding = UguiExtension.FindButton(t, "Free/Button");
		}
	}
	
	
	/// <summary>
	/// If no auto-build uses are left, the feature is bought for 100 gold; otherwise auto-build is
	/// started right away. Prompt flag 10 decides the path: when it is false the gold check and
	/// purchase happen with no dialog, and when it is true a confirm dialog is shown first.
	/// </summary>
	public void StartAutoBuild()
	{
		int _price = 100;
		if (Uinfo.Instance.AutoBuildingTeam.GetLeftCount() < 1)
		{
			if (!Uinfo.Instance.Prompt.GetValue(10))
			{
				if (new ItemGold(_price).CheckWithFalseHandle())
				{
					Uinfo.Instance.AutoBuildingTeam.RequestBuyAutoBuilding();
					return;
				}
			}
			else
			{
				var _opcode = 10;
				var promptValue = Uinfo.Instance.Prompt.GetValue(_opcode);
				var _alert = _AlertWithPrompt.YesNo(string.Format(Lang.Get("是否花费{0}氪晶购买自动建造功能?"), _price),_price,promptValue);
				_alert.SetYesCallbackWithPrompt(() =>
				{
					// The dialog's prompt choice is saved before the gold check, so it is kept
					// even when the purchase does not go through.
					Uinfo.Instance.Prompt.SetPrompt(_opcode, _alert.setPrompt);
					if (new ItemGold(_price).CheckWithFalseHandle())
					{
						_alert.Close();
						Uinfo.Instance.AutoBuildingTeam.RequestBuyAutoBuilding();
						return;
					}
					_alert.Close();
				});
				return;
			}
		}
		else
		{
			Uinfo.Instance.AutoBuildingTeam.RequestStartAutoBuilding();
		}
	}

	public void StopAutoBuild()
	{
		if (_auto)
		{
			Uinfo.Instance.AutoBuildingTeam.RequestCloseAutoBuilding();
		}
	}

	public void ResumrAutoBuild()
	{
		if (!_auto)
		{
			Uinfo.Instance.AutoBuildingTeam.RequestStartAutoBuilding();
		}
	}

	/// <summary>
	/// Clicks are wired to Stop, Resume and Start before the first Refresh, and the
	/// ConstructingStart listener refreshes only while auto-build is on.
	/// </summary>
	public void InitAutoBuild()
	{
		EventCenter.Instance.ConstructingStart.AddListener((P_BuildingTeamInfo data) =>
		{
			if (_auto)
			{
				Uinfo.Instance.AutoBuildingTeam.Refresh();
			}
		});

		EventCenter.Instance.UpdateAutoBuilding.AddListener(UpdateAutoBuildingInfo);
		_btnStopBuild.onClick.AddListener(StopAutoBuild);
		_btnResumeBuild.onClick.SetListener(ResumrAutoBuild);
		_btnStartBuild.onClick.SetListener(StartAutoBuild);
		Uinfo.Instance.AutoBuildingTeam.Refresh();
	}

	/// <summary>
	/// With no uses left, only the lock panel shows. Otherwise both counters show left/max; for
	/// example 3 left of 5 gives "3/5" with the 3 in green, and IsOpen picks Unlock or Free.
	/// </summary>
	private void UpdateAutoBuildingInfo()
	{
		if (Uinfo.Instance.AutoBuildingTeam.GetLeftCount() < 1)
		{
			_unlock.gameObject.SetActive(false);
			_free.gameObject.SetActive(false);
			_tipLock.gameObject.SetActive(true);
		}
		else
		{
			_textProcess.text = string.Format("<Color=#00ff33ff>{0}</Color>/{1}",
				Uinfo.Instance.AutoBuildingTeam.GetLeftCount(), Uinfo.Instance.AutoBuildingTeam.GetMaxCount());
			_textFreeProcess.text = string.Format("{0}/{1}", Uinfo.Instance.AutoBuildingTeam.GetLeftCount(),
				Uinfo.Instance.AutoBuildingTeam.GetMaxCount());
			_auto = Uinfo.Instance.AutoBuildingTeam.IsOpen();
			_unlock.gameObject.SetActive(_auto);
			_free.gameObject.SetActive(!_auto);
			_tipLock.gameObject.SetActive(false);
		}
	}
	
	
	private void OnClickHireBtn()
	{
        DialogManager.Show<_D_BuyProp>()
				.OnShow(PropType.Building, null);
	}
	

	/// <summary>
	/// Reloads building-team data only while auto-build is open.
	/// </summary>
	private void OnBuyUseConstructTeam()
	{
		if (Uinfo.Instance.AutoBuildingTeam.IsOpen())
		{
			Uinfo.Instance.BuildingTeam.Refresh();
		}
	}
	


	private void OnBuildingTimePass(long curTime)
	{
		UpdateProgress();
	}
	
	
	/// <summary>
	/// Scans BuildingTeam.Infos for the team this row is bound to and draws it. The slider is
	/// elapsed over total: total_time 600 and 150 seconds left give (600-150)/600 = 0.75. A null or
	/// empty list changes nothing.
	/// </summary>
	private void UpdateProgress()
	{
		var infos = Uinfo.Instance.BuildingTeam.Infos;
		// A commercial-team row (type 1) whose second team is not enabled stays on the lock panel
		// and skips the scan.
		if (!Uinfo.Instance.BuildingTeam.IsSecondTeamEnable()
		    && _constructingType == 1)
		{
			_unlock.gameObject.SetActive(false);
			_tipLock.gameObject.SetActive(true);
			_free.gameObject.SetActive(false);
			return;
		}
		if (infos != null
		    && infos.Count > 0)
		{
			foreach (var _info in infos)
			{
				if (_info.team_id == 1
				    && _constructingType == 0)
				{
					
					// An idle team returns early, so _btinfo keeps the entry drawn earlier.
					if (_info.used == ProduceState.Free)
					{
						_unlock.gameObject.SetActive(false);
						_free.gameObject.SetActive(true);
						return;
					}
					_unlock.gameObject.SetActive(true);
					_free.gameObject.SetActive(false);
					_btinfo = _info;
					_textName.text = string.Format(Lang.Get("{0}Lv.{1}"), Cfg.Building.GetBuildingName(_info.building_type), _info.building_level);
					_slider.normalizedValue = (float)(_info.total_time - _info.GetLeftTime()) / (float)_info.total_time;
					_textSliderTime.text = TimeParse.Seconds2Countdown(_info.GetLeftTime(), true);
					
					
					var _curTechAuto = Uinfo.Instance.Tech.GetCurrentTech(5000);
					var _isTeching = (_curTechAuto != null);
					// Speed-up is free when the entry's do_free is set and tech 5000 is running,
					// or when other_free is at least 300. Sprite index 0 marks free and 1 marks
					// paid.
					_isSpeedUpFree = (_info.do_free && _isTeching) || _info.other_free >= 300;
					_imgGo.sprite = _CityOutline._btnSpeedUp[(_isSpeedUpFree ? 0 : 1)];
					break;
				}
				if (_info.team_id == 2
				    && _constructingType == 1)
				{
					_tipLock.gameObject.SetActive(false);
					if (_info.used == ProduceState.Free)
					{
						_unlock.gameObject.SetActive(false);
						_free.gameObject.SetActive(true);
						// Idle time left is the building team's end time minus the server time.
						var _leftFreeTime = Uinfo.Instance.BuildingTeam.GetBuildingEndTime() - TimeManager.ServerTimestamp;
						_textFreeTip.text = string.Format("{1}({0})", GLobal.TimeFormat(_leftFreeTime, true),Lang.Get("商用队列空闲中"));
						return;
					}
					_unlock.gameObject.SetActive(true);
					_free.gameObject.SetActive(false);
					_textName.text = string.Format(Lang.Get("{0}Lv.{1}"), Cfg.Building.GetBuildingName(_info.building_type), _info.building_level);
					_btinfo = _info;
					var _leftTime = _info.GetLeftTime();
					_slider.normalizedValue = (float)(_info.total_time - _leftTime) / (float)_info.total_time;
					_textSliderTime.text = TimeParse.Seconds2Countdown(_leftTime, true);
					var _curTechAuto = Uinfo.Instance.Tech.GetCurrentTech(5000);
					var _isTeching = (_curTechAuto != null);
					_isSpeedUpFree = (_info.do_free && _isTeching) || _info.other_free >= 300;
					_imgGo.sprite = _CityOutline._btnSpeedUp[(_isSpeedUpFree ? 0 : 1)];
					break;
				}
			}
		}
	}
	
	
	/// <summary>
	/// A free speed-up needs no entry here; the paid path opens the dialog only once UpdateProgress
	/// has stored a _btinfo.
	/// </summary>
	private void OnClickSpeedUp()
	{
		if (_isSpeedUpFree)
		{
			RequestFreeSpeedUp();
		}
		else
		{
            if (_btinfo == null)
                return;
            DialogManager.Show<_D_SelectSpeedUp>().OnShowBuilding(_btinfo.building_pos);
		}
	}
	
	
	/// <summary>
	/// A position of 9999 is skipped; any other position opens that building on tab 0.
	/// </summary>
	private void OnClickOrderBuilding()
	{
		var _pos = Uinfo.Instance.Building.GetFirstOrderBuildingPos();
		if (_pos != 9999)
		{
			ClickTargetBuilding(_pos, 0);
		}
	}
	
	
	/// <summary>
	/// Re-reads the entry by position so the do_free and other_free checks use current data. It
	/// tries the tech-based free speed-up before other_free, the same order UpdateProgress uses.
	/// </summary>
	private void RequestFreeSpeedUp()
	{
		var _info = Uinfo.Instance.BuildingTeam.GetInfo(_btinfo.building_pos);
		if (_info == null) return;
		if (_info.do_free && Uinfo.Instance.Tech.GetCurrentTech(5000) != null)
		{
			Uinfo.Instance.Building.BuildSpeedUpTechFree(_info, () =>
			{
				var _curTech = Uinfo.Instance.Tech.GetCurrentTech(5000);
				
				// The message unit depends on the tech's tvalue: below 60 it shows seconds; from
				// 60 up to TIME_HOUR it shows whole minutes; from TIME_HOUR up it shows hours,
				// adding minutes only when the remainder has any. For example, two TIME_HOUR shows
				// "2 hours", and one TIME_HOUR plus five TIME_MINUTE shows 1 hour 5 minutes.
				var _duration = Cfg.Tech.GetTechData(_curTech.tid).tvalue;
				if (_duration >= 60
				    && _duration < Define.TIME_HOUR)
				{
					MessageManager.Show(Lang.Get("免费加速{0}分钟完毕"), _duration/Define.TIME_MINUTE);
				}
				else if (_duration >= Define.TIME_HOUR)
				{
					if (_duration%Define.TIME_HOUR/Define.TIME_MINUTE == 0)
					{
						MessageManager.Show(Lang.Get("免费加速{0}小时完毕"), _duration/Define.TIME_HOUR);
					}
					else
					{
						MessageManager.Show(Lang.Get("免费加速{0}小时{1}分钟完毕"),
							_duration/Define.TIME_HOUR,
							_duration%Define.TIME_HOUR/Define.TIME_MINUTE);
					}
				}
				else
				{
					MessageManager.Show(Lang.Get("免费加速{0}秒完毕"), _duration);
				}
				UpdateProgress();
			});
		}
		else if (_info.other_free >= 300)
		{
			Uinfo.Instance.Building.BuildSpeedUpOtherFree(_info, () =>
			{
				MessageManager.Show(Lang.Get("免费加速{0}秒完毕"), _info.other_free);
				// Reloads _btinfo after the free speed-up so the next click uses the updated
				// entry.
				_btinfo = Uinfo.Instance.BuildingTeam.GetInfo(_btinfo.building_pos);
				UpdateProgress();
			});
		}
	}

	
	
	
	/// <summary>
	/// Draws once now and then again on each TimePassSecond. Only type 1 rows wire the hire button
	/// and lock text, because only that team can be locked.
	/// </summary>
	public void InitBuildingTeam(int type)
	{
		_constructingType = type;
		_btnGo.onClick.SetListener(OnClickSpeedUp);
		_btnToBuilding.onClick.SetListener(OnClickOrderBuilding);
		UpdateProgress();
		TimeManager.Instance.TimePassSecond += OnBuildingTimePass;
		if (_constructingType == 1)
		{
			EventCenter.Instance.BuyUseConstructTeam.AddListener(OnBuyUseConstructTeam);
			_btnBuyBuildingTeam.onClick.AddListener(OnClickHireBtn);
			_texLockTip.text = Lang.Get("商用队列") + " " + Lang.Get("未启用");
		}
	}
	
	
	/// <summary>
	/// When function 20 is active, the talent info is fetched and drawn. Otherwise the row is
	/// hidden, and an UpdateVipShop listener fetches the info once the function starts, showing the
	/// row if info arrives. The _resTalent null check stops later VIP updates from fetching again.
	/// </summary>
	public void InitTaxRobot()
	{
		if (Uinfo.Instance.VipShop.IsFuncStart(20))
		{
			Uinfo.Instance.Talent.RefreshInfo(OnTaxRobotTimePass);
		}
		else
		{
			if (gameObject.activeSelf)
			{
				_CityOutline.Instance.HideItem(transform);
			}
			EventCenter.Instance.UpdateVipShop.AddListener(() =>
			{
				if (_resTalent == null && Uinfo.Instance.VipShop.IsFuncStart(20))
				{
					Uinfo.Instance.Talent.RefreshInfo(() =>
					{
						OnTaxRobotTimePass();
						if (_resTalent != null)
						{
							_CityOutline.Instance.ShowItem(transform);
						}
					});
				}
			});
		}
		_btnEnable.onClick.AddListener(() =>
		{
			if (_resTalent != null)
			{
				DialogManager.Show<_D_BuffBot>().OnShow(_resTalent);
				Game.Instance.AudioManager.PlaySound(AudioType.Effect, 73, 1f, 0f, 0f, 1f, true);
			}
		});
		TimeManager.Instance.TimePassSecond += time =>
		{
			OnTaxRobotTimePass();
		};
	}

	/// <summary>
	/// _resTalent is only re-read while function 20 is active, so otherwise it keeps its last
	/// value. Time left of zero or less shows the lock panel; for example, end_ts equal to the
	/// server time gives 0, which counts as expired.
	/// </summary>
	private void OnTaxRobotTimePass()
	{
		if (Uinfo.Instance.VipShop.IsFuncStart(20))
		{
			_resTalent = Uinfo.Instance.Talent.GetResInfo();
		}
		if (_resTalent == null)
		{
			if (gameObject.activeSelf)
			{
				_CityOutline.Instance.HideItem(transform);
			}
			return;
		}
		var _leftTime = _resTalent.end_ts - TimeManager.ServerTimestamp;
		if (_leftTime <= 0)
		{
			_tipLock.gameObject.SetActive(true);
			_unlock.gameObject.SetActive(false);
		}
		else
		{
			_tipLock.gameObject.SetActive(false);
			_unlock.gameObject.SetActive(true);
			_textName.text = string.Format("{0}({1})", Lang.Get("征收机器人启用中"), GLobal.TimeFormat(_leftTime, true));
		}
	}
	
	
	/// <summary>
	/// Hides the row while building 6 is inactive and shows it again once active. Only the first
	/// production entry is drawn; when it is not busy, or no team is busy, the Free panel shows.
	/// </summary>
	private void UpdateTechTime()
	{
		var _buildingType = 6;
		if (!Uinfo.Instance.Building.IsBuildingActive(_buildingType))
		{
			_unlock.gameObject.SetActive(false);
			_free.gameObject.SetActive(true);
			if (gameObject.activeSelf)
			{
				_CityOutline.Instance.HideItem(transform);
			}
			return;
		}
		if (!gameObject.activeSelf)
		{
			_CityOutline.Instance.ShowItem(transform);
		}
		_produceTeam = Uinfo.Instance.Produce.GetProduceTeam(_buildingType);
		var _busyTeamNum = _produceTeam.GetBusyTeamNum();
		if (_busyTeamNum > 0)	
		{
			var _info = _produceTeam.Infos[0];
			if (_info.used == ProduceState.Busy)	
			{
				_unlock.gameObject.SetActive(true);
				_free.gameObject.SetActive(false);
				_textName.text = string.Format(Lang.Get("{0}Lv.{1}"), Cfg.Tech.GetTechName(_info.pid), Cfg.Tech.GetTechLv(_info.pid));
				_slider.normalizedValue = (float)(_info.total_time - _info.left_time) / (float)_info.total_time;
				_textSliderTime.text = TimeParse.Seconds2Countdown(_info.left_time, true);
				var _techTalent = Uinfo.Instance.Talent.GetTechInfo();
				if (_info.other_free >= 300 ||
					(_techTalent != null && _techTalent.end_ts - TimeManager.ServerTimestamp > 0 && _info.talent_id == 0))
				{
					_imgGo.sprite = _CityOutline._btnSpeedUp[0];
				}
				else
				{
					_imgGo.sprite = _CityOutline._btnSpeedUp[1];
				}
				_isSpeedUpFree = _info.other_free >= 300;
				_imgGo.sprite = _CityOutline._btnSpeedUp[(_isSpeedUpFree ? 0 : 1)];
			}
			else 
			{
				_unlock.gameObject.SetActive(false);
				_free.gameObject.SetActive(true);
			}
		}
		else  
		{
			_unlock.gameObject.SetActive(false);
			_free.gameObject.SetActive(true);
		}
	}
	
	
	/// <summary>
	/// Tries in order: the robot buff if unused on this item, then other_free, and otherwise gold
	/// priced from the time left. Prompt opcode 0 decides whether to
	/// confirm.
	/// </summary>
	private void TechSpeedUp()
	{
		// This reads _produceTeam, which InitTechTime sets, so InitTechTime must run before any
		// click.
		var _info = _produceTeam.Infos[0];
		var _techTalent = Uinfo.Instance.Talent.GetTechInfo();
        //自动科研buff优先用buff
		if (_techTalent != null && _techTalent.end_ts - TimeManager.ServerTimestamp > 0 && _info.talent_id == 0)
		{
			Uinfo.Instance.Produce.TechSpeedUpTalentFree(_info.id, (P_ProduceItem data) =>
			{
				// Copying the returned talent_id into the local entry makes it nonzero, so the
				// next click skips the buff path.
				_info.left_time = data.left_time;
				_info.talent_id = data.talent_id;
			});
		}
		else if (_info.other_free >= 300)
		{
			Uinfo.Instance.Produce.ProduceSpeedUpFree(6, (int time) =>
			{
				MessageManager.Show(Lang.Get("免费加速{0}分钟完毕"), time/Define.TIME_MINUTE);
			});
		}
		else
		{
			// The gold price comes from the team's time left for this entry and the team type.
			// Prompt flag 0 decides whether a confirm dialog is shown first.
			var _gold = DataItem.GetGoldConsumeBuyTime(_produceTeam.GetLeftTime(_info.id), _produceTeam.Type);
			var _opcode = 0;
			var _promptValue =  Uinfo.Instance.Prompt.GetValue(_opcode);
			if (!_promptValue)
			{
				var _valid = new ItemGold(_gold).CheckWithFalseHandle();
				if (_valid)
				{
					_produceTeam.Speedup(_info.id, UpdateTechTime);
				}
			}
			else
			{
				var _alert = _AlertWithPrompt.YesNo(string.Format(Lang.Get("是否花费{0}{1}进行加速?"),_gold,Cfg.Item.GetItemName(10)),_gold,_promptValue);
				_alert.SetYesCallbackWithPrompt(() =>
				{
					Uinfo.Instance.Prompt.SetPrompt(_opcode, _alert.setPrompt);
					var _valid = new ItemGold(_gold).CheckWithFalseHandle();
					if (_valid)
					{
						_alert.Close();
						_produceTeam.Speedup(_info.id, UpdateTechTime);
					}
					else
					{
						_alert.Close();
					}
				});
			}
		}
	}
	
	
	/// <summary>
	/// Nothing is drawn here; the first UpdateTechTime runs on the next second tick.
	/// </summary>
	public void InitTechTime()
	{
		_produceTeam = Uinfo.Instance.Produce.GetProduceTeam(6);
		_btnGo.onClick.SetListener(TechSpeedUp);
		TimeManager.Instance.TimePassSecond += time =>
		{
			UpdateTechTime();
		};
		var _buildingType = 6;
		_btnToBuilding.onClick.AddListener(()=>
		{
			ClickTargetBuilding(_buildingType, 1);
		});
	}

	/// <summary>
	/// Works like InitTaxRobot, but with VIP function 22 and the tech talent, which is stored in
	/// _techTalent.
	/// </summary>
	public void InitTechRobot()
	{
		if (Uinfo.Instance.VipShop.IsFuncStart(22))
		{
			Uinfo.Instance.Talent.RefreshInfo(OnTechRobotTimePass);
		}
		else
		{
			if (gameObject.activeSelf)
			{
				_CityOutline.Instance.HideItem(transform);
			}
			EventCenter.Instance.UpdateVipShop.AddListener(() =>
			{
				if (_techTalent == null && Uinfo.Instance.VipShop.IsFuncStart(22))
				{
					Uinfo.Instance.Talent.RefreshInfo(() =>
					{
						OnTechRobotTimePass();
						if (_techTalent != null)
						{
							_CityOutline.Instance.ShowItem(transform);
						}
					});
				}
			});
		}
		_btnEnable.onClick.AddListener(() =>
		{
			if (_techTalent != null)
			{
				DialogManager.Show<_D_BuffBot>().OnShow(_techTalent);
				Game.Instance.AudioManager.PlaySound(AudioType.Effect, 73, 1f, 0f, 0f, 1f, true);
			}
		});
		TimeManager.Instance.TimePassSecond += time =>
		{
			OnTechRobotTimePass();
		};
	}

	/// <summary>
	/// Same expiry rule as OnTaxRobotTimePass, but driven by _techTalent.
	/// </summary>
	private void OnTechRobotTimePass()
	{
		if (Uinfo.Instance.VipShop.IsFuncStart(22))
		{
			_techTalent = Uinfo.Instance.Talent.GetTechInfo();
		}
		if (_techTalent == null)
		{
			if (gameObject.activeSelf)
			{
				_CityOutline.Instance.HideItem(transform);
			}
			return;
		}
		var _leftTime = _techTalent.end_ts - TimeManager.ServerTimestamp;
		if (_leftTime <= 0)
		{
			_tipLock.gameObject.SetActive(true);
			_unlock.gameObject.SetActive(false);
		}
		else
		{
			_tipLock.gameObject.SetActive(false);
			_unlock.gameObject.SetActive(true);
			_textName.text = string.Format("{0}({1})", Lang.Get("智能机器人启用中"), GLobal.TimeFormat(_leftTime, true));
		}
	}
	
	
	/// <summary>
	/// Clears _soldierProduceItem first so an item that has ended is never sped up. The building
	/// type is 21 + _campType - 1, so camp 1 gives 21 and camp 3 gives 23.
	/// </summary>
	private void UpdateCampTime()
	{
		_soldierProduceItem = null;
		var _buildingType = 21 + _campType - 1;
		if (!Uinfo.Instance.Building.IsBuildingActive(_buildingType))
		{
			if (gameObject.activeSelf)
			{
				_CityOutline.Instance.HideItem(transform);
			}
			return;
		}
		if (!gameObject.activeSelf)
		{
			_CityOutline.Instance.ShowItem(transform);
		}
		_produceTeam = Uinfo.Instance.Produce.GetProduceTeam(_buildingType);
		var _busyTeamNum = _produceTeam.GetBusyTeamNum();
		var _hasBusyTeam = false;
		// A nonzero busy count shows the first entry marked Busy. If no entry actually has that
		// state, the row falls back to the idle panel.
		if (_busyTeamNum > 0)
		{
			_unlock.gameObject.SetActive(true);
			_free.gameObject.SetActive(false);
			foreach (var _info in _produceTeam.Infos)
			{
				if (_info.used == ProduceState.Busy)
				{
					_textName.text = string.Format("{0} {1}", Cfg.Building.GetBuildingName(_buildingType), Lang.Get("征召中"));
					_hasBusyTeam = true;
					_soldierProduceItem = _info;
					_slider.normalizedValue = (float)(_info.total_time - _info.left_time) / (float)_info.total_time;
					_textSliderTime.text = TimeParse.Seconds2Countdown(_info.left_time, true);
					if (_info.other_free >= 300)
					{
						_imgGo.sprite = _CityOutline._btnSpeedUp[0];
					}
					else
					{
						_imgGo.sprite = _CityOutline._btnSpeedUp[1];
					}
					break;
				}
			}
			if (!_hasBusyTeam)
			{
				_soldierProduceItem = null;
				_unlock.gameObject.SetActive(false);
				_free.gameObject.SetActive(true);
				var _num = Uinfo.Instance.Soldier.GetInfo(_buildingType).soldier_count;
				var _robotFactoryLv = Uinfo.Instance.Building.GetBuildingLv(_buildingType);
				// Capacity is the cap for the factory level plus extra for added production lists.
				// For example, 80 soldiers against a cap of 100 shows the green idle text, and 100
				// shows the full text.
				var _cap = Cfg.RobotFactory.GetRobotCap(_robotFactoryLv) + Cfg.RobotFactory.GetRobotCapByTeamNum(_produceTeam.AddedProduceListNum);
				if (_num < _cap)
				{
					_textFreeTip.text = string.Format("<color=#00FF33FF>{0} {1}</color>",Cfg.Building.GetBuildingName(_buildingType), Lang.Get("空闲中"));
				}
				else
				{
					_textFreeTip.text = string.Format("<color=#0099FFFF>{0} {1}</color>",Cfg.Building.GetBuildingName(_buildingType), Lang.Get("兵力已满"));
				}
			}
		}
		else  
		{
			_soldierProduceItem = null;
			_unlock.gameObject.SetActive(false);
			_free.gameObject.SetActive(true);
			var _num = Uinfo.Instance.Soldier.GetInfo(_buildingType).soldier_count;
			var _robotFactoryLv = Uinfo.Instance.Building.GetBuildingLv(_buildingType);
			var _cap = Cfg.RobotFactory.GetRobotCap(_robotFactoryLv) + Cfg.RobotFactory.GetRobotCapByTeamNum(_produceTeam.AddedProduceListNum);
			if (_num < _cap)
			{
				// In this branch, the go-to-building button is shown only while there is room for
				// more soldiers.
				_btnToBuilding.gameObject.SetActive(true);
				_textFreeTip.text = string.Format("<color=#00FF33FF>{0} {1}</color>",Cfg.Building.GetBuildingName(_buildingType), Lang.Get("空闲中"));
			}
			else
			{
				_btnToBuilding.gameObject.SetActive(false);
				_textFreeTip.text = string.Format("<color=#0099FFFF>{0} {1}</color>",Cfg.Building.GetBuildingName(_buildingType), Lang.Get("兵力已满"));
			}
		}
	}
	
	
	/// <summary>
	/// Unlike the tech and material rows, this row draws at once as well as on each tick.
	/// </summary>
	public void InitSoldierTime(int type)
	{
		_campType = type;
		var _buildingType = 21 + _campType - 1;
		_btnGo.onClick.SetListener(SoldierSpeedUp);
		TimeManager.Instance.TimePassSecond += time =>
		{
			UpdateCampTime();
		};
		_btnToBuilding.onClick.AddListener(()=>
		{
			ClickTargetBuilding(_buildingType, 1);
		});
		UpdateCampTime();
	}
	
	
	/// <summary>
	/// Needs the item UpdateCampTime stored; with none there, the click does nothing.
	/// </summary>
	private void SoldierSpeedUp()
	{
		if (_soldierProduceItem == null)
		{
            return;
		}
		var _buildingType = 21 + _campType - 1;
		if (_soldierProduceItem.other_free >= 300)
		{
			Uinfo.Instance.Produce.ProduceSpeedUpFree(_buildingType, (int time) =>
			{
				// The message shows the item's other_free, not the time the callback receives.
				MessageManager.Show(Lang.Get("免费加速{0}秒完毕"), _soldierProduceItem.other_free);
				UpdateCampTime();
			});
		}
		else
		{
			var _produceTeam = Uinfo.Instance.Produce.GetProduceTeam(_buildingType);
            DialogManager.Show<_D_SelectSpeedUp>().OnShowSoldier(_soldierProduceItem, _produceTeam);
		}
	}
	
	
	/// <summary>
	/// Tracks the first busy entry, but the row stays on Unlock only when every team is busy. With
	/// 2 teams and 1 busy, the Free panel shows and _matProduceItem is cleared, so the speed-up
	/// click does nothing.
	/// </summary>
	private void UpdateMatTime()
	{
		_matProduceItem = null;
		var _buildingType = 28;
		if (!Uinfo.Instance.Building.IsBuildingActive(_buildingType))
		{
			if (gameObject.activeSelf)
			{
				_CityOutline.Instance.HideItem(transform);
			}
			return;
		}
		if (!gameObject.activeSelf)
		{
			_CityOutline.Instance.ShowItem(transform);
		}
		_produceTeam = Uinfo.Instance.Produce.GetProduceTeam(_buildingType);
		var _busyTeamNum = _produceTeam.GetBusyTeamNum();
		if (_busyTeamNum > 0)
		{
			_unlock.gameObject.SetActive(true);
			_free.gameObject.SetActive(false);
			var _existBusyTeam = 0;
			foreach (var _info in _produceTeam.Infos)
			{
				if (_info.used == ProduceState.Busy)
				{
					if (_existBusyTeam == 0)
					{
						_matProduceItem = _info;
						_slider.normalizedValue = (float)(_info.total_time - _info.left_time) / (float)_info.total_time;
						_textSliderTime.text = TimeParse.Seconds2Countdown(_info.left_time, true);
						if (_info.other_free >= 300)
						{
							_imgGo.sprite = _CityOutline._btnSpeedUp[0];
						}
						else
						{
							_imgGo.sprite = _CityOutline._btnSpeedUp[1];
						}
					}
					_existBusyTeam++;
				}
			}
			if (_produceTeam.GetTotalTeamNum() > _existBusyTeam)
			{
				_matProduceItem = null;
				_unlock.gameObject.SetActive(false);
				_free.gameObject.SetActive(true);
			}
			else
			{
				_unlock.gameObject.SetActive(true);
				_free.gameObject.SetActive(false);
			}
		}
		else 
		{
			_matProduceItem = null;
			_unlock.gameObject.SetActive(false);
			_free.gameObject.SetActive(true);
		}
	}
	
	
	/// <summary>
	/// Sets the idle text once; the first UpdateMatTime runs on the next second tick.
	/// </summary>
	public void InitMatTime()
	{
		_textFreeTip.text = Lang.Get("材料工厂") + " " + Lang.Get("空闲中");
		_btnGo.onClick.SetListener(MatProduceSpeedUp);
		TimeManager.Instance.TimePassSecond += time =>
		{
			UpdateMatTime();
		};
		var _buildingType = 28;
		_btnToBuilding.onClick.AddListener(()=>
		{
			ClickTargetBuilding(_buildingType, 1);
		});
	}
	
	
	/// <summary>
	/// Gold is priced from this item's time left; prompt flag 3 decides whether a confirm dialog is
	/// shown first.
	/// </summary>
	private void MatProduceSpeedUp()
	{
		if (_produceTeam == null || _matProduceItem == null)
		{
			return;
		}
		var _gold = DataItem.GetGoldConsumeBuyTime(_produceTeam.GetLeftTime(_matProduceItem.id), _produceTeam.Type);
		if (!Uinfo.Instance.Prompt.GetValue(3))
		{
			var _valid = new ItemGold(_gold).CheckWithFalseHandle();
			if (_valid)
			{
				_produceTeam.Speedup(_matProduceItem.id, UpdateMatTime);
			}
		}
		else
		{
			var opcode = 3;
			var _promptValue =  Uinfo.Instance.Prompt.GetValue(opcode);
			var _alert = _AlertWithPrompt.YesNo(string.Format(Lang.Get("是否花费{0}{1}进行加速?"),_gold,Cfg.Item.GetItemName(10)),_gold,_promptValue);
			_alert.SetYesCallbackWithPrompt(() =>
			{
				Uinfo.Instance.Prompt.SetPrompt(opcode, _alert.setPrompt);
				var _valid = new ItemGold(_gold).CheckWithFalseHandle();
				if (_valid)
				{
					_alert.Close();
					_produceTeam.Speedup(_matProduceItem.id, UpdateMatTime);
				}
				else
				{
					_alert.Close();
				}
			});
		}
	}
	
	
	/// <summary>
	/// Callers pass either a position from GetFirstOrderBuildingPos or a building-type constant.
	/// The outline is hidden first, and the building opens on the given tab through
	/// ClickTipIfExist's callback.
	/// </summary>
	private void ClickTargetBuilding(int buildingpos, int tab = -1)
	{
		_CityOutline.Instance.HideOutline();
		var _bgItem = _BuildingManager.Instance.GetBuildingItem(buildingpos);
		_bgItem.ClickTipIfExist(() =>
		{
			_BuildingManager.Instance.OpenBuilding(buildingpos, tab);
		});
	}
}
