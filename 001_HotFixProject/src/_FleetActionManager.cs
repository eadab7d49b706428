/*
 * Drives the slide-in panel that lists the player's outgoing fleet actions and resource-collecting
 * fleets. Init must run first: it binds the widgets, registers for per-frame Update and hooks
 * logout, push and scene-switch events. Show marks the panel visible, rebuilds both lists and
 * tweens the panel in. RefreshFleet reads WorldFleetInfo synchronously, while RefreshRes waits on
 * an RPC reply. Both lists pool their rows and hide the surplus, then call SetMod so the layout
 * matches which lists have entries.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _FleetActionManager : IUpdate {
	private ObjectGroup UI;

	private Transform transform;
	public GameObject gameObject {
		get { return (transform != null) ? transform.gameObject : null; }
	}
	static _FleetActionManager _inst;
	public static _FleetActionManager Inst { get {
		if (_inst == null)
			_inst = new _FleetActionManager();
		return _inst;
	}}
	GameObject _fleetItem0;
	Transform  _content_Fleet;
	GameObject _resItem0;
	Transform  _content_Res;

	GameObject _resMod;
	GameObject _fleetMod;
	GameObject _bg;
	GameObject _bgLarget;
	public void Init(ObjectGroup _ui){
		UI = _ui;
		transform = UI.transform;
		UI.Get<Button>("Mask"      ).onClick.AddListener(Hide);
		UI.Get<Button>("ButtonClose0").onClick.AddListener(Hide);
		UI.Get<Button>("ButtonClose1").onClick.AddListener(Hide);

		_fleetItem0   = UI.Get<GameObject>("_fleetItem0");
		_fleetItem0.SetActive(false);
		_content_Fleet= UI.Get<Transform>("Content_Fleet");

		_resItem0     = UI.Get<GameObject>("_resItem0");
		_resItem0.SetActive(false);
		_content_Res  = UI.Get<Transform>("Content_Res");

		_resMod       = UI.Get<GameObject>("Res");
		_fleetMod     = UI.Get<GameObject>("Fleet");

		// Both panel positions are captured from the authored layout before SetMod moves anything,
		// because SetMod later reuses the fleet panel's spot for the resource panel.
		_leftV3       = _fleetMod.transform.localPosition;
		_rightV3      = _resMod.transform.localPosition;
	
		_bg       = UI.Get<GameObject>("bg");
		_bgLarget = UI.Get<GameObject>("bg_02");


		JDBehaviourManager.RegisterUpdateBehaviour(this);
		this.transform.gameObject.SetActive(false);
		
		//註冊事件
		EventCenter.Instance.Logout    .AddListener(()=>{
			_fleetItemList.Clear();
			_resItemList  .Clear();
		});
		EventCenter.Instance.Push      .AddListener((code, data)=>{
			switch (code) {
			case 2068:
				this.RefreshRes();
				break;
			}
			return;
		});
		EventCenter.Instance.SceneSwitch.AddListener((data1, data2)=>{
			CloseImid();
		});
		_isShow = false;
	}
	public void CloseImid() {
		_isShow = false;
		this.transform.DOKill();
		this.transform.gameObject.SetActive(false);
	}
	public void Hide(){
		_isShow = false;
		Game.Instance.AudioManager.PlaySound(AudioType.UI, 86);
		UI.transform.DOKill();
		// 隐藏
		UI.transform.DOLocalMoveX(-375-320*(_mod+1), 0.15f)
			.OnComplete(()=>{
				transform.gameObject.SetActive(false);
		});
	}

	public void Show() {
		// _isShow must be true before the refreshes run, because each of them returns early
		// otherwise.
		_isShow = true;
		transform.gameObject.SetActive(true);
		// 隐藏两种舰队
		_showFleet = false;
		_showRes   = false;

		// RefreshRes answers asynchronously, so the resource panel appears only when its RPC reply
		// arrives.
		RefreshFleet();
		RefreshRes();
		
		UI.transform.DOKill();
		// 隐藏
		UI.transform.localPosition = new Vector3(-375-320*(_mod+1), 0, 0);
		UI.transform.DOLocalMoveX(-375, 0.25f);
		Game.Instance.AudioManager.PlaySound(AudioType.UI, 85);
	}

	/// <summary>
	/// There are three layouts. With both lists, the large background shows and the resource panel
	/// goes back to its right spot. With only resources, the small background shows and the
	/// resource panel moves into the fleet panel's left spot. Otherwise the fleet panel is shown
	/// alone, even when it is empty.
	/// </summary>
	private void SetMod(){
		if (_showFleet && _showRes) {
			_bg.SetActive(false);
			_bgLarget.SetActive(true);
			_resMod.transform.localPosition = _rightV3;
			_fleetMod.SetActive(true);
			_resMod.SetActive(true);
		}else {
			_bg.SetActive(true);
			_bgLarget.SetActive(false);
			if (_showRes) {
				_resMod.SetActive(true);
				_fleetMod.SetActive(false);
				_resMod.transform.localPosition = _leftV3;
			} else {
				_resMod.SetActive(false);
				_fleetMod.SetActive(true);
			}
		}
	}
	//============================
	// 资源采集舰队

	public void RefreshRes(){
		if(_isShow) {
			// Rows are reused in order, and new ones are cloned from the hidden template and
			// parented under the content. For example, 2 results with 4 pooled rows fill rows 0–1,
			// and SetNull hides rows 2–3.
			Rpc.Send<List<P_ResplanetFarming>>("getUserResCollectInfo", null, (List<P_ResplanetFarming> _resList)=>{
				int count = 0;
				if (_resList != null && _resList.Count > 0) {
					_showRes = true;
					this.SetMod();
					foreach(var item in _resList){
						if (count >= _resItemList.Count) {
							_resItemList.Add(new _FleetAction_ResItem());
							_resItemList[count].Init(GameObject.Instantiate(_resItem0).GetComponent<ObjectGroup>());
							_resItemList[count].transform.SetParent(_content_Res, false);
						}
						_resItemList[count].SetInfo(item);
						count++;
					}
				} else {
					_showRes = false;
					this.SetMod();
				}
				if (count < _resItemList.Count) {
					for (int i = count; i < _resItemList.Count; i++) {
						_resItemList[i].SetNull ();
					}
				}
			});
		}
	}
	//============================
	// 战斗舰队
	int _ver = -1;
	List<P_FleetAction_common> _actionList    = new List<P_FleetAction_common>();
	List<_FleetAction_FleetItem>  _fleetItemList = new List<_FleetAction_FleetItem>();
	List<_FleetAction_ResItem>    _resItemList   = new List<_FleetAction_ResItem>();
	public void RefreshFleet(){
		if (_isShow) {
			_ver = WorldFleetInfo.Inst.GetFleetUpdVer();
			_actionList = WorldFleetInfo.Inst.GetPlayerFleetAction();

			int count = 0;
			if (_actionList != null) {
				foreach(var item in _actionList){
					if (item.GetBattleType() != 4) {
						if (count >= _fleetItemList.Count) {
							_fleetItemList.Add(new _FleetAction_FleetItem());
							_fleetItemList[count].Init(GameObject.Instantiate(_fleetItem0).GetComponent<ObjectGroup>());
							_fleetItemList[count].transform.SetParent(_content_Fleet, false);
						}
						_fleetItemList[count].SetInfo(item);
						count++;
					}
				}
			}
			_showFleet = count > 0;
			this.SetMod();
			if (count < _fleetItemList.Count) {
				for (int i = count; i < _fleetItemList.Count; i++) {
					_fleetItemList[i].SetNull ();
				}
			}
		}
	}
	public void Update() {
		// While the panel is hidden, RefreshFleet returns without storing the version, so this
		// check stays true and the call repeats each frame until the panel is shown.
		if (_ver < WorldFleetInfo.Inst.GetFleetUpdVer()) {
			this.RefreshFleet();
		}
		for (int j = 0; j < _fleetItemList.Count; j++) {
			if (_fleetItemList[j].transform.gameObject.activeSelf) {
				_fleetItemList[j].Update();
			}
		}
		for (int j = 0; j < _resItemList.Count; j++) {
			if (_resItemList[j].transform.gameObject.activeSelf) {
				_resItemList[j].Update();
			}
		}
	}

//Mod切换记录
	bool _isShow;
	bool _showFleet;
	bool _showRes;
	int _mod;
	Vector3 _leftV3;
	Vector3 _rightV3;
}
