/*
 * Shows one resource-collection entry in the manager's resource list: the resource icon, the lead
 * ship, the remaining time and the amount gathered so far. SetInfo fills the row, and the
 * manager's Update ticks it every frame while it is active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _FleetAction_ResItem {

	public Transform transform;
	ObjectGroup UI;
	Button _btnLocation;
	Button _btnCallback;
	Image  _iconRes;
	Image  _iconShip;
	Text   _txtCount;
	Text   _txtTime;
	Text   _txtShip;
	P_ResplanetFarming _resInfo;

	public void Init(ObjectGroup _ui) {
		UI = _ui;
		transform = UI.transform;
		_btnLocation = UI.Get<Button>("Button_Location");
		_btnCallback = UI.Get<Button>("Button_Callback");
		_iconRes     = UI.Get<Image>("Icon_Res");
		_iconShip    = UI.Get<Image>("Icon_Ship");
		_txtCount    = UI.Get<Text>("Text_Count");
		_txtTime     = UI.Get<Text>("Text_Time");
		_txtShip     = UI.Get<Text>("Text_Ship");
		_btnLocation.onClick.AddListener(()=>{
			WorldUtils.GotoLocation(_resInfo.planet_id);
		});
		_btnCallback.onClick.AddListener(()=>{
			// Giving up needs confirmation. The list is refreshed from the server on any reply. A
			// reply whose first element is 1 then triggers a world refresh; anything else shows
			// the translated message in the second element.
			_AlertYesNo dialog = Alert.YesNo(Lang.Get("是否放弃该资源矿，放弃后将立刻获得已开采的资源。"));
			dialog.SetYesCallback(()=>{
				Rpc.SendWithTouchBlocking("giveUpResCastle", Json.ToJsonString(new object[]{ _resInfo.planet_id }), (data)=>{
					_FleetActionManager.Inst.RefreshRes();
					dialog.Close();
					if ((int)data[0] == 1) {
						WorldTrigger.Inst.SetWorldUpdate (true ); // 重刷
					}else{
						Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
					}
				});
			});
		});
	}
	public void SetInfo(P_ResplanetFarming _info) {
		_resInfo = _info;
		RefreshUI();
		this.Update();
		this.transform.gameObject.SetActive(true);
	}
	private void RefreshUI() {
		string icon = "";
		// Item ids without a case fall back to the same default icon the fleet rows use.
		switch (_resInfo.itemid) {
		case 1:
			icon = "Icon/icon_194";
			break;
		case 2:
			icon = "Icon/icon_193";
			break;
		case 3:
			icon = "Icon/icon_195";
			break;
		case 10:
			icon = "Icon/icon_192";
			break;
		default:
			icon = "Icon/icon_226";
			break;
		}
		_iconRes.sprite = AssetBundleLoader.Load<Sprite>(icon);
		SetShipIcon_Text();
	}
	void SetShipIcon_Text() {
		List<int> shipList = new List<int>(){0,0,0};
		// Keeps the ship with the highest type, first on ties, and also shows that ship's name.
		foreach (string _id in _resInfo.ship_ids.Split(',')) {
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
				_iconShip.sprite = Cfg.Ship.GetShipIcon(shipList[i], shipInfo.star_lv);
				_txtShip.text    = Cfg.Ship.GetShipBaseData(shipList[i]).name;
				return;
			}
		}
	}

	public void SetNull() {
		this.transform.gameObject.SetActive(false);
	}
	public void Update() {
		_txtTime.text= WorldUtils.getLastTime_HMS(_resInfo.ts_end);
		// A linear estimate, rounded up and floored at 0. For example, max_count 600, max_time
		// 3600 and 90 s since ts_start give 600/3600*90 = 15. Before ts_start the result is
		// negative and shows 0.
		_txtCount.text = Mathf.Max(0, Mathf.CeilToInt(_resInfo.max_count/_resInfo.max_time*(TimeManager.ServerTimestamp - _resInfo.ts_start))).ToString();
	}
}
