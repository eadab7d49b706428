/*
 * Shows a full-screen dialog that sends the player's selected fleets to a world target. Each
 * OnShow* entry point stores the target, sets _battleType, and may store _gtid, _endTs or harvest
 * info. It then calls GiveMeActionBasicInfo to pick the label, the advice text and which of the
 * action and defense buttons is visible, and refreshes _myFleetMod with a selection mode. Pressing
 * either button checks energy against _costEng and requires a non-empty attack list. It then waits
 * for the fleet group's battle readiness and sends the server call that matches _battleType. While
 * _endTs is positive, Update counts down to the battle end.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class _D_FleetAction_base : Dialog, DialogFleetAction, IUpdate
{
	/// <summary>
	/// Battle end timestamp, set only by OnShowPlanetWar and OnShowPlayerWar; Close sets it to -1
	/// so Update stops the countdown.
	/// </summary>
	private int _endTs;
	/// <summary>
	/// Group id sent to addToGroup and addToDefGroup for the PLANET and PLAYER types.
	/// </summary>
	private int _gtid;
	private FLEET_ACTION_TYPE _battleType;

	private Button _btnAction;
	private Button _btnDefense;

	private Text _txtActionConfirm;
	private Text _textCostEng;

	private Text _text_BattletypeReachtime;
	private Text _textLeftTime1;
	private Text _textAdvise;

	private Text _txt_ResTime;
	private Text _txt_ResCount;
	private Text _txt_ResDesc;

	private GameObject _mod_InfoAttack;
	private GameObject _mod_InfoRes;

	private Transform _fleetModAnchor;
	public _Action_FleetGroup _myFleetMod;

	private P_WorldUnitInfo _targetInfo;

	/// <summary>
	/// Travel time from base, set in GiveMeActionBasicInfo and read by RefreshActionCost and
	/// Update.
	/// </summary>
	private int _reachTime;

	private int _resCount;
	private P_ResHarvest _resInfo;

	private long _costEng;


	protected override void InitRef()
	{
		_btnAction = UI.Get<Button>("_btnAction");
		_btnDefense = UI.Get<Button>("_btnDefense");
		_txtActionConfirm = UI.Get<Text>("_txtActionConfirm");
		_textCostEng = UI.Get<Text>("_textCostEng");
		_text_BattletypeReachtime = UI.Get<Text>("_text_BattletypeReachtime");
		_textLeftTime1 = UI.Get<Text>("_textLeftTime1");
		_textAdvise = UI.Get<Text>("_textAdvise");
		_txt_ResTime = UI.Get<Text>("_txt_ResTime");
		_txt_ResCount = UI.Get<Text>("_txt_ResCount");
		_txt_ResDesc = UI.Get<Text>("_txt_ResDesc");
		_mod_InfoAttack = UI.Get<Transform>("_mod_InfoAttack").gameObject;
		_mod_InfoRes = UI.Get<Transform>("_mod_InfoRes").gameObject;
		_fleetModAnchor = UI.Get<Transform>("_fleetModAnchor");
	}

	public override void Close()
	{
		_endTs = -1;
		base.Close();
	}

	/// <summary>
	/// 全屏界面
	/// </summary>
	public override bool IsFullScreen()
	{
		return true;
	}

	/// <summary>
	/// Refresh requests with empty callbacks; nothing waits for them.
	/// </summary>
	private void RefreshWhenAction()
	{
		Uinfo.Instance.ShipYard.Refresh(() => { });
		Uinfo.Instance.Res.Refresh(() => { });
	}

	/// <summary>
	/// PLANET and PLAYER join the defense group by _gtid, while DEFENSE sends the target planet id
	/// to shipHelpDefend. A reply whose first element is 1 means success; otherwise the second
	/// element is shown as a translated message. DEFENSE closes the dialog whatever the result,
	/// while PLANET and PLAYER stay open on failure.
	/// </summary>
	private void SetDefense()
	{
		if (_costEng > Uinfo.Instance.Res.GetResNum(ResType.Energy))
		{
			var alert = Alert.Ok(Lang.Get("本次行动所需能源不足，建议指挥官立刻购买。"));
			alert.SetCallback(() =>
			{
				DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Energy);
			});
			return;
		}

		string atkList = _myFleetMod.GetAtkList();

		// An empty list means no fleet is selected, so nothing is sent.
		if (string.IsNullOrEmpty(atkList))
		{
			MessageManager.Show(Lang.Get("请选择出征舰队"));
			return;
		}
		
		DoGetReadyForBattle(() =>
		{
			switch (_battleType)
			{
				case FLEET_ACTION_TYPE.PLANET:
					Rpc.SendWithTouchBlocking("addToDefGroup", Json.ToJsonString(_gtid, atkList), data =>
					{
						LitJson.JsonData ret = data;
						if ((int) ret[0] == 1)
						{
							RefreshWhenAction();
							TO_Report.Inst.PlaySound(10003);
							DialogManager.CloseDialog(this);
						}
						else
						{
							Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
						}
					});
					break;

				case FLEET_ACTION_TYPE.PLAYER:
					Rpc.SendWithTouchBlocking("addToDefGroup", Json.ToJsonString(_gtid, atkList), data =>
					{
						LitJson.JsonData ret = data;
						if ((int) ret[0] == 1)
						{
							RefreshWhenAction();
							TO_Report.Inst.PlaySound(10003);
							DialogManager.CloseDialog(this);
						}
						else
						{
							Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
						}
					});
					break;
				
				case FLEET_ACTION_TYPE.DEFENSE:
					Rpc.SendWithTouchBlocking("shipHelpDefend", Json.ToJsonString(_targetInfo.planet_id, atkList), data =>
					{
						LitJson.JsonData ret = data;
						if ((int) ret[0] == 1)
						{
							RefreshWhenAction();
							TO_Report.Inst.PlaySound(10003);
						}
						else if ((int) ret[0] == 100)
						{
							RefreshWhenAction();
							Alert.Ok(Lang.Get("未定义返回值:{0}"), 100);
						}
						else
						{
							Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
						}
						DialogManager.CloseDialog(this);
					});
					break;
			}
		});
	}

	/// <summary>
	/// Same energy and selection checks as SetDefense, but it sends attack calls; the two UI sounds
	/// play before the selection check.
	/// </summary>
	private void SetAction()
	{
		if (_costEng > Uinfo.Instance.Res.GetResNum(ResType.Energy))
		{
			var alert = Alert.Ok(Lang.Get("本次行动所需能源不足，建议指挥官立刻购买。"));
			alert.SetCallback(() =>
			{
				DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Energy);
			});
			return;
		}

		Game.Instance.AudioManager.PlaySound(AudioType.UI, 17, 1f, 0f, 0f, 1f, true);
		Game.Instance.AudioManager.PlaySound(AudioType.UI, 18, 1f, 1f, 0f, 1f, true);

		string atkList = _myFleetMod.GetAtkList();
		
		if (string.IsNullOrEmpty(atkList))
		{
			MessageManager.Show(Lang.Get("请选择出征舰队"));
			return;
		}

		DoGetReadyForBattle(() =>
		{
			switch (_battleType)
			{
				case FLEET_ACTION_TYPE.GRID:

					// The GRID reply is not inspected; any response refreshes data and closes the
					// dialog through Close.
					Rpc.SendWithTouchBlocking<int>("createBlankGroup", Json.ToJsonString(_targetInfo.planet_id, atkList), data =>
					{
						RefreshWhenAction();
						Game.Instance.AudioManager.PlaySound(AudioType.UI, 10003, 1f, 0f, 0f, 1f, true);
						this.Close();
					});

					break;
				case FLEET_ACTION_TYPE.PLANET:
					Rpc.SendWithTouchBlocking("addToGroup", Json.ToJsonString(_gtid, atkList), data =>
					{
						LitJson.JsonData ret = data;
						if ((int) ret[0] == 1)
						{
							RefreshWhenAction();
							TO_Report.Inst.PlaySound(10003);
							DialogManager.CloseDialog(this);
						}
						else
						{
							Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
						}
					});
					break;

				case FLEET_ACTION_TYPE.PLAYER:
					Rpc.SendWithTouchBlocking("addToGroup", Json.ToJsonString(_gtid, atkList), data =>
					{
						LitJson.JsonData ret = data;
						if ((int) ret[0] == 1)
						{
							RefreshWhenAction();
							TO_Report.Inst.PlaySound(10003);
							DialogManager.CloseDialog(this);
						}
						else
						{
							Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
						}
					});
					break;

				case FLEET_ACTION_TYPE.RES:

					// The third argument is fixed at 1 in both doAtkCastle calls.
					Rpc.SendWithTouchBlocking("doAtkCastle", Json.ToJsonString(_targetInfo.planet_id, atkList, 1), data =>
					{
						LitJson.JsonData ret = data;
						if ((int) ret[0] == 1)
						{
							RefreshWhenAction();
							TO_Report.Inst.PlaySound(10003);
						}
						else if ((int) ret[0] == 100)
						{
							RefreshWhenAction();
							Alert.Ok(Lang.Get("未定义返回值:{0}"), 100);
						}
						else
						{
							Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
						}
						DialogManager.CloseDialog(this);
					});

					break;

				default:
					Rpc.SendWithTouchBlocking("doAtkCastle", Json.ToJsonString(_targetInfo.planet_id, atkList, 1), data =>
					{
						LitJson.JsonData ret = data;
						if ((int) ret[0] == 1)
						{
							RefreshWhenAction();
							TO_Report.Inst.PlaySound(10003);
						}
						else if ((int) ret[0] == 100)
						{
							RefreshWhenAction();
							Alert.Ok(Lang.Get("未定义返回值:{0}"), 100);
						}
						else
						{
							Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
						}
						DialogManager.CloseDialog(this);
					});
					Uinfo.Instance.Player.RefreshProtectTs(null);
					break;
			}
		});
		// Runs as soon as readiness is requested, without waiting for readiness or the server
		// reply.
		Uinfo.Instance.Player.RefreshProtectTs(null);
	}

	private void DoGetReadyForBattle(Action callback =null)
	{
		_myFleetMod.GetReadyForBattle(() =>
		{
			if (callback != null) callback();
		});
	}

	private void GiveMeResInfo()
	{
		string name = "";

		// Integer math with the product taken before the division; max_time 3600, res_count 500
		// and max_count 1000 give 1800.
		int INTERVAL = _resInfo.max_time * _resInfo.res_count / _resInfo.max_count;

		// Land types outside these four leave the resource name empty.
		switch (_targetInfo.land_type)
		{
			case 301:
				name = Cfg.Item.GetItemName(1);
				break;
			case 302:
				name = Cfg.Item.GetItemName(2);
				break;
			case 303:
				name = Cfg.Item.GetItemName(3);
				break;
			case 305:
				name = Cfg.Item.GetItemName(10);
				break;
		}

		_txt_ResCount.text = string.Format("{2}{1}：<Color=#ffffffff>{0}</Color>", _resCount, name, Lang.Get("蕴藏"));
		_txt_ResDesc.text = string.Format(Lang.Get("Lv.{0} {1}"), _targetInfo.land_lv, _targetInfo.planet_name2);
		_txt_ResTime.text = string.Format("{1}：<Color=#ffffffff>{0}</Color>", WorldUtils.CountTime_HMS(INTERVAL), Lang.Get("开采时间") );
	}


	private void GiveMeActionBasicInfo()
	{
		// Reach time is computed before anything else, so later cost and late-arrival checks use
		// this target.
		this._reachTime = WorldUtils.Inst.GetReachTimeFromBase(_targetInfo.planet_id);

		string typeName;
		string time = WorldUtils.CountTime(_reachTime);
		// For PLANET and PLAYER, a target whose state equals the player's ustate counts as
		// friendly and shows the defense button; otherwise the attack button shows. RES leaves
		// _mod_InfoAttack as SetMenu set it.
		switch (_battleType)
		{
			case FLEET_ACTION_TYPE.PIRATE:
				if (PlanetTypeID.GetPlanetType(_targetInfo.land_type) == PlanetType.ThroneGuard)
				{
					typeName = String.Format(Lang.Get("讨伐{0}"), _targetInfo.planet_name2);
				}
				else
				{
					typeName = Lang.Get("讨伐海盗");
				}
					
				_btnDefense.gameObject.SetActive(false);
				_btnAction.gameObject.SetActive(true);
				_mod_InfoAttack.SetActive(false);
				break;
			case FLEET_ACTION_TYPE.PLANET:
				if (_targetInfo.state == Uinfo.Instance.Player.Info.ustate)
				{
					typeName = Lang.Get("协助防守");
					_btnDefense.gameObject.SetActive(true);
					_btnAction.gameObject.SetActive(false);
				}
				else
				{
					typeName = Lang.Get("参与进攻");
					_btnDefense.gameObject.SetActive(false);
					_btnAction.gameObject.SetActive(true);
				}
				_mod_InfoAttack.SetActive(true);
				break;
			case FLEET_ACTION_TYPE.PLAYER:
				if (_targetInfo.state == Uinfo.Instance.Player.Info.ustate)
				{
					typeName = Lang.Get("协助防守");
					_btnDefense.gameObject.SetActive(true);
					_btnAction.gameObject.SetActive(false);
				}
				else
				{
					typeName = Lang.Get("参与进攻");
					_btnDefense.gameObject.SetActive(false);
					_btnAction.gameObject.SetActive(true);
				}
				_mod_InfoAttack.SetActive(true);
				break;
			case FLEET_ACTION_TYPE.DEFENSE:
				typeName = Lang.Get("驻防任务");
				_btnDefense.gameObject.SetActive(true);
				_btnAction.gameObject.SetActive(false);
				_mod_InfoAttack.SetActive(false);
				break;
			case FLEET_ACTION_TYPE.RES:
				typeName = Lang.Get("占领资源矿");
				_btnDefense.gameObject.SetActive(false);
				_btnAction.gameObject.SetActive(true);
				break;
			case FLEET_ACTION_TYPE.GRID:
				typeName = Lang.Get("攻占目标区域");
				_btnDefense.gameObject.SetActive(false);
				_btnAction.gameObject.SetActive(true);
				_mod_InfoAttack.SetActive(false);
				break;
			default:
				typeName = Lang.Get("未知类型");
				_btnDefense.gameObject.SetActive(false);
				_btnAction.gameObject.SetActive(true);
				_mod_InfoAttack.SetActive(false);
				break;
		}

		// Shows the type name, the travel-time label and the formatted travel time.
		_text_BattletypeReachtime.text = string.Format("<color=#00FFFFFF>{0}</color> {1} <color=#FFFF66FF>{2}</color>", typeName, Lang.Get("舰队航行时间"), time);

		// Types without a case here leave the advice text unchanged.
		switch (_battleType)
		{
			case FLEET_ACTION_TYPE.RES:
				// Remaining occupation slots; max_cqr 3 and cur_cqr 1 give 2.
				_textAdvise.text = string.Format(Lang.Get("您当前还可以占领{0}座资源矿"), _resInfo.max_cqr - _resInfo.cur_cqr);
				break;
			case FLEET_ACTION_TYPE.PIRATE:
				_textAdvise.text = Lang.Get("清剿海盗，获得资源");
				break;
			case FLEET_ACTION_TYPE.PLANET:
				if (_targetInfo.state == Uinfo.Instance.Player.Info.ustate)
				{
					_textAdvise.text = Lang.Get("加入战役，参与防守");
				}
				else
				{
					_textAdvise.text = Lang.Get("加入战役，参与进攻");
				}
				break;
			case FLEET_ACTION_TYPE.PLAYER:
				if (_targetInfo.state == Uinfo.Instance.Player.Info.ustate)
				{
					_textAdvise.text = Lang.Get("协助友方，防守基地");
				}
				else
				{
					_textAdvise.text = Lang.Get("加入袭击，掠夺资源");
				}
				break;
			case FLEET_ACTION_TYPE.DEFENSE:
				_textAdvise.text = Lang.Get("协助友方，防守基地");
				break;
			case FLEET_ACTION_TYPE.GRID:
				_textAdvise.text = "";
				break;
		}
	}
	
	/// <summary>
	/// Pirate entry point; the attack panel it shows is hidden again by GiveMeActionBasicInfo for
	/// PIRATE.
	/// </summary>
	public void OnShow(P_WorldUnitInfo targetInfo)
	{
		_mod_InfoRes.SetActive(false);
		_mod_InfoAttack.SetActive(true);
		this._targetInfo = targetInfo;

		_battleType = FLEET_ACTION_TYPE.PIRATE;

		GiveMeActionBasicInfo();

		_myFleetMod.Refresh(FLEET_MODE.SINGLE);
	}

	/// <summary>
	/// RES swaps the resource panel for the attack panel; other types only hide the resource panel.
	/// </summary>
	private void SetMenu()
	{
		if (_battleType == FLEET_ACTION_TYPE.RES)
		{
			_mod_InfoRes.SetActive(true);
			_mod_InfoAttack.SetActive(false);
		}
		else
		{
			_mod_InfoRes.SetActive(false);
		}
	} 

	public void OnShowRes(P_WorldUnitInfo _resTarget, P_ResHarvest resInfo)
	{
		 // _resInfo must be set before GiveMeActionBasicInfo, which reads max_cqr and cur_cqr for
		 // RES, and before GiveMeResInfo.
		 this._resInfo = resInfo;
		_resCount = _resInfo.res_count;

		this._targetInfo = _resTarget;

		_battleType = FLEET_ACTION_TYPE.RES;

		SetMenu();

		GiveMeActionBasicInfo();

		GiveMeResInfo();

		_myFleetMod.Refresh(FLEET_MODE.ALWAYS_SINGLE);
	}

	public void OnShowPlanetWar(P_WorldUnitInfo targetInfo, int gtid, int endTs)
	{
		_gtid = gtid;
		// A positive endTs starts the countdown in Update.
		_endTs = endTs;

		this._targetInfo = targetInfo;

		_battleType = FLEET_ACTION_TYPE.PLANET;

		SetMenu();

		GiveMeActionBasicInfo();

		_myFleetMod.Refresh(FLEET_MODE.AT_WILL);
	}


	/// <summary>
	/// Leaves _gtid and _endTs as they were; after a Close, _endTs is -1.
	/// </summary>
	public void OnShowPlayerDefense(P_WorldUnitInfo targetInfo)
	{
		this._targetInfo = targetInfo;

		_battleType = FLEET_ACTION_TYPE.DEFENSE;

		SetMenu();

		GiveMeActionBasicInfo();

		_myFleetMod.Refresh(FLEET_MODE.AT_WILL);
	}

	public void OnShowPlayerWar(P_WorldUnitInfo targetInfo, int gtid, int endTs)
	{
		_gtid = gtid;
		_endTs = endTs;

		this._targetInfo = targetInfo;

		_battleType = FLEET_ACTION_TYPE.PLAYER;

		SetMenu();

		GiveMeActionBasicInfo();

		_myFleetMod.Refresh(FLEET_MODE.AT_WILL);
	}


	public void OnShowAttackGrid(P_WorldUnitInfo planetInfo)
	{
		_mod_InfoRes.SetActive(false);
		_mod_InfoAttack.SetActive(true);
		
		this._targetInfo = new P_WorldUnitInfo();
		this._targetInfo = planetInfo;
		
		_battleType = FLEET_ACTION_TYPE.GRID;
		
		GiveMeActionBasicInfo();
		
		_myFleetMod.Refresh(FLEET_MODE.AT_WILL);
	}

	public void RefreshActionCost(int soldierNum)
	{
		// Depends on _reachTime, so it is meaningful only after an OnShow* call. PLANET, PLAYER
		// and GRID cost nothing, which also lets them pass the energy check.
		_costEng = WorldUtils.GetActionCostEng(soldierNum, _reachTime);
		if (_battleType == FLEET_ACTION_TYPE.PLANET ||
		    _battleType == FLEET_ACTION_TYPE.PLAYER ||
		    _battleType == FLEET_ACTION_TYPE.GRID)
		{
			_costEng = 0;
		}


		_textCostEng.text = _costEng.ToString();

		// Recomputes the resource texts so they stay current after the cost changes.
		if (_battleType == FLEET_ACTION_TYPE.RES)
		{
			GiveMeResInfo();
		}
	}


	protected override void OnCreate()
	{
		GameObject fleetMod = GameObject.Instantiate(AssetBundleLoader.Load<GameObject>("pfb_Action_FleetGroup"));
		fleetMod.transform.SetParent(_fleetModAnchor, false);


		_myFleetMod = new _Action_FleetGroup();
		// The dialog is passed as both of the first two arguments to Init and to InitFleets.
		_myFleetMod.Init(this, this, fleetMod.GetComponent<ObjectGroup>());
		_myFleetMod.InitFleets(this, this);

		_txtActionConfirm.text = Lang.Get("出击");

		_btnAction.onClick.AddListener(() =>
		{
			// SetAction runs only as the continuation of CheckFleet_Alert for the current target.
			WorldFleetInfo.Inst.CheckFleet_Alert(_targetInfo, SetAction, null, false, true);
		});

		_btnDefense.onClick.AddListener(() =>
		{
			SetDefense();
		});
	}

	public void Update()
	{
		// Current server time, compared below with the end timestamp.
		long deltaT = TimeManager.ServerTimestamp;

		if (_endTs > 0)
		{
			_textLeftTime1.text = WorldUtils.getLastTime(_endTs);
			// Warns when the fleet would arrive after the battle ends; now 1000, reach 300 and end
			// 1200 give 1300 > 1200, so the warning replaces the advice text.
			if (deltaT + _reachTime > _endTs)
			{
				_textAdvise.text = Lang.Get("舰队航行时间超出，无法加入战斗");
			}
		}
	}
}
