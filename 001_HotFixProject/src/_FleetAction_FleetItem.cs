/*
 * Defines the record for a resource-collection entry and the row that displays one fleet action in
 * the fleet list. The manager calls Init once per cloned row, then SetInfo for each action, then
 * Update every frame while the row is active. SetInfo builds the labels and icons through
 * RefreshUI. Update re-evaluates the buttons and the countdown, because the arrival time can pass
 * while the row is showing. Button clicks act on whichever action was last given to SetInfo.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Filled from the getUserResCollectInfo reply and read by the resource rows. Its ts_ fields are
/// compared against TimeManager.ServerTimestamp.
/// </summary>
public class P_ResplanetFarming
{
	public int   wrid       ;
	public int   uid        ;
	public int   planet_id  ;
	public int   ts_start   ;
	public int   ts_end     ;
	public int   itemid     ;
	public int   col_total_time;
	public string ship_ids  ;
	public float  max_count ;
	public float  max_time  ;
};

public class _FleetAction_FleetItem 
{
	ObjectGroup UI;
	public Transform transform;
	Text   _txtFleet;
	Text   _txtBattle;
	Text   _txtTime;
	Image  _iconBattle;
	Image  _iconFleet;
	Button _btnCallback;
	Button _btnCallback2;
	Button _btnSpeedup;
	Button _btnLocation;
	Transform _btnAnchorLeft;
	Transform _btnAnchorRight;
	
	P_FleetAction_common _action;
	string _battleTextColor;
	//============================================
	public void Init(ObjectGroup _ui) {
		UI = _ui;
		transform    = UI.transform;
		_txtFleet    = UI.Get<Text>("Text_Fleet");
		_txtBattle   = UI.Get<Text>("Text_Battle");
		_txtTime     = UI.Get<Text>("Text_Time");
		_iconBattle  = UI.Get<Image>("Icon_Battle");
		_iconFleet   = UI.Get<Image>("Icon_Fleet");
		_btnCallback = UI.Get<Button>("Button_Callback");
		_btnCallback2= UI.Get<Button>("Button_Callback2");
		_btnSpeedup  = UI.Get<Button>("Button_SpeedUp");
		_btnLocation = UI.Get<Button>("Button_Location");
		_btnAnchorLeft  = UI.Get<Transform>("Button_AnchorLeft");
		_btnAnchorRight = UI.Get<Transform>("Button_AnchorRight");

		// Both recall buttons send the same request; they differ only in when CheckButtonState
		// shows them.
		_btnCallback2.onClick.AddListener(()=>{
			WorldFleetInfo.Return(_action);
		});
		_btnCallback.onClick.AddListener(()=>{
			WorldFleetInfo.Return(_action);
		});
		_btnSpeedup .onClick.AddListener(()=>{
			WorldFleetInfo.SpeedUp(_action);
		});
		_btnLocation.onClick.AddListener(()=>{
			WorldFleetInfo.GotoLocation(_action);
		});
	}
	/// <summary>
	/// An active button needs an Anchor, whose local position it copies. An inactive button keeps
	/// its position.
	/// </summary>
	private void SetButtonActive(Button button, bool isActive, Transform Anchor = null) {
		button.gameObject.SetActive(isActive);
		if (isActive) {
			button.transform.localPosition = Anchor.localPosition;
		}
	}
	private void RefreshUI() {
		// Team IDs 1–3 get numbered fleet labels, and any other unmatched ID gets a single space.
		int TeamID = WorldFleetInfo.Inst.GetActionTeamID(_action);
		switch(TeamID) {
		case 1:
			_txtFleet.text = "<color=#6388B9>"+Lang.Get("第一舰队")+"</color>";
			break;
		case 2:
			_txtFleet.text = "<color=#6388B9>"+Lang.Get("第二舰队")+"</color>";
			break;
		case 3:
			_txtFleet.text = "<color=#6388B9>"+Lang.Get("第三舰队")+"</color>";
			break;
		case (int)FleetType.Joint:
			_txtFleet.text = "<color=#3399FF>"+Lang.Get("联合舰队")+"</color>";
			break;
		case (int)FleetType.Resource:
			_txtFleet.text = "<color=#3399FF>"+Lang.Get("资源采集")+"</color>";
			break;
		default:
			_txtFleet.text = " ";
			break;
		}
		// Each branch opens a colour tag that is closed after the branches. _battleTextColor stays
		// cyan unless a base or planet battle sets it, and Update reuses it for the countdown.
		_battleTextColor = "00FFFF";
		string txt  = "";
		string icon = "Icon/icon_226";
		if (_action.GetStu() >= 1) {
			txt  = "<color=#00FFFF>"+Lang.Get("返航");
		} else {
			long time = TimeManager.ServerTimestamp;
			if (_action.GetBattleType() == (int)FleetActionType.Stronghold){
				txt  = "<color=#FFCC00>"+Lang.Get("基地战");
				_battleTextColor = "FFCC00";
				// The attack icon shows when the action's attacking side matches the player's
				// state; otherwise the defence icon shows.
				if (_action.atk_state == Uinfo.Instance.Player.Info.ustate) {
					// 进攻
					icon = "Icon/icon_224";
				} else {
					// 防守
					icon = "Icon/icon_225";
				}
			} else if (_action.GetBattleType() == (int)FleetActionType.StarWar) {
				txt = "<color=#FF0000>"+Lang.Get("星球战");
				_battleTextColor = "FF0000";
				if (_action.atk_state == Uinfo.Instance.Player.Info.ustate) {
					// 进攻
					icon = "Icon/icon_224";
				} else {
					// 防守
					icon = "Icon/icon_225";
				}
			} else {
				txt = "<color=#00FFFF>"+Lang.Get("出征");
			}
		}
		_txtBattle.text = txt+"</color>";
		_iconBattle.sprite = AssetBundleLoader.Load<Sprite>(icon);

		// 设置图标
		SetShipIcon();

		// 显示按钮
		CheckButtonState();
	}
	/// <summary>
	/// Picks the listed ship with the highest type, with the first one winning ties, and shows its
	/// icon at the star level taken from the player's shipyard. For example, ids with types 2, 5, 5
	/// keep the second id. Each comma-separated id must parse as an int.
	/// </summary>
	void SetShipIcon() {
		List<int> shipList = new List<int>(){0,0,0};
		foreach(var _id in _action.ship_ids.Split(',')) {
			int shipid = int.Parse(_id);
			int type = Cfg.Ship.GetShipType(shipid);
			int idx  = 1;
			if (shipList[idx] == 0) {
				shipList[idx] = shipid;
			} else {
				if (type > Cfg.Ship.GetShipType(shipList[idx])) {
					shipList[idx] = shipid;
				}
			}
		}
		for (int i = 0; i < shipList.Count; i++) {
			if (shipList[i] != 0) {
				P_ShipInfo shipInfo = Uinfo.Instance.ShipYard.FindShip(shipList[i]);
				_iconFleet.sprite = Cfg.Ship.GetShipIcon(shipList[i], shipInfo.star_lv);
				return;
			}
		}
	}
	/// <summary>
	/// There are three layouts. A returning fleet shows speed-up on the left and locate on the
	/// right. A fleet still travelling shows recall on the left plus speed-up on the right, or
	/// locate on the right when the battle type is above 90. An arrived fleet shows the second
	/// recall button on the left and locate on the right.
	/// </summary>
	void CheckButtonState() {
		if (_action.GetStu()>=1) {
			SetButtonActive(_btnCallback, false);
			SetButtonActive(_btnCallback2, false);
			SetButtonActive(_btnSpeedup , true , _btnAnchorLeft);
			SetButtonActive(_btnLocation, true , _btnAnchorRight);
		} else {
			long time = TimeManager.ServerTimestamp;
			if (time < _action.GetReachTs()) {
				SetButtonActive(_btnCallback, true , _btnAnchorLeft);
				SetButtonActive(_btnCallback2, false);
				if (_action.GetBattleType() > 90) {
					SetButtonActive(_btnSpeedup, false);
					SetButtonActive(_btnLocation, true , _btnAnchorRight);
				} else {
					SetButtonActive(_btnSpeedup, true , _btnAnchorRight);
					SetButtonActive(_btnLocation, false);
				}
			} else {
				SetButtonActive(_btnCallback, false);
				SetButtonActive(_btnCallback2, true , _btnAnchorLeft);
				SetButtonActive(_btnSpeedup , false);
				SetButtonActive(_btnLocation, true , _btnAnchorRight);
			}
		}
	}
	public void SetInfo(P_FleetAction_common info) {
		_action = info;
		this.RefreshUI();
		// RefreshUI must run first so that Update has the battle colour.
		this.Update();
		this.transform.gameObject.SetActive(true);
	}
	public void Update() {
		this.CheckButtonState();
		_txtTime.text = ("<color=#"+_battleTextColor+">"+WorldUtils.getLastTime(_action.GetEndTs())+"</color>");
	}
	//公共方法
	public void SetNull() {
		this.transform.gameObject.SetActive(false);
	}
}
