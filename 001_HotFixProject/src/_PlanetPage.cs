/*
 * Base for the planet pages shown inside the _D_Top_Star dialog. Init binds the shared widgets,
 * and OnCreate wires buttons through the overridable SetButtonClick chain. OnShow fills the page
 * for a planet, and subclasses supply SetFunction.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public abstract class _PlanetPage : JDBehaviour {
	public static readonly Vector3[] BUTTON_POSITION_SINGLE = new Vector3[]{
		Vector3.zero
	};
	public static readonly Vector3[] BUTTON_POSITION_DOUBLE = new Vector3[]{
		new Vector3(-84f, 0, 0f),
		new Vector3(84f, 0, 0f)
	};
	public static readonly Vector3[] BUTTON_POSITION_TRIPLE = new Vector3[]{
		new Vector3(-142f, 0, 0f),
		Vector3.zero,
		new Vector3(142f, 0, 0f)
	};
	protected ObjectGroup UI;
	private _D_Top_Star          _mainDialog;
	public  Button               _btnCollection;
	private _PlanetInfoMod_base  _infoMod;
	private Button         _btn_ShowDetail;

	private GameObject     _mod_Default;
	private GameObject     _mod_Detail ;

	private P_WorldUnitInfo _planetInfo;
	public virtual void Init(GameObject obj, _D_Top_Star a) {
		JDDebug.Dump(obj.name, "");
		_mainDialog = a;
		this.gameObject = obj;
		UI = ObjectGroup.AddOrGet(obj);
		_btnCollection = UI.Get<Button>("_btnCollection");
		_btn_ShowDetail= UI.Get<Button>("_btn_ShowDetail");
		
		_mod_Default   = UI.Get<Transform>("_mod_Default").gameObject;
		_mod_Detail    = UI.Get<Transform>("_mod_Detail" ).gameObject;
	}
	public _D_Top_Star GetMainPage() {
		return _mainDialog;
	}
	public virtual void RefreshInfoUI() {
		// Valid only after OnShow has created the info module.
		_infoMod.RefreshInfoUI(GetPlanetInfo());
	}
	// 展示详情
	public void ShowDetail(bool x = true) {
		// The default and detail views are mutually exclusive.
		_mod_Default.SetActive(!x);
		_mod_Detail .SetActive( x);
	}
	public void OnShow(P_WorldUnitInfo planetInfo) {
		// The info module is chosen once, from the first planet shown. Later calls reuse it
		// whatever their planet type.
		if (_infoMod == null) {
			switch(PlanetTypeID.GetPlanetType(planetInfo.land_type)) {
			case PlanetType.Player:
				_infoMod = new _PlanetInfoMod_player();
				break;
			case PlanetType.NPC:
				_infoMod = new _PlanetInfoMod_npc();
				break;
			case PlanetType.Res://此為資源地，但不一定是可採集地
				_infoMod = new _PlanetInfoMod_res();
				break;
			case PlanetType.Grid://資源基地
				_infoMod = new _PlanetInfoMod_Grid();
				break;
			default:
				_infoMod = new _PlanetInfoMod_pirate();
				break;
			}
			_infoMod.InitUI(UI.Get<ObjectGroup>("_infoMod"));
		}
		// Every show starts in the default view; subclasses may switch to detail in SetFunction.
		ShowDetail(false);
		// The planet must be stored before RefreshInfoUI, which reads it through GetPlanetInfo.
		_planetInfo = planetInfo;
		RefreshInfoUI();
		SetFunction();
		gameObject.SetActive(true);
		_mainDialog.InitCollectButton(_btnCollection);
	}
	public void OnClose() {
		CleanInfo();
		gameObject.SetActive(false);
	}
	public P_WorldUnitInfo GetPlanetInfo() {
		return _planetInfo;
	}
	public void Close() {
		if (_mainDialog)// 等同于 _mainDialog != null && !_mainDialog.Equals(null);
			_mainDialog.DoClose();
	}
	//========================按鈕方法
	public virtual void SetButtonClick() {
		_btn_ShowDetail.onClick.AddListener(()=>{
			ShowDetail(true);
		});
	}
	public abstract void SetFunction();//按钮功能集合
	/// <summary>
	/// Subclass overrides of SetButtonClick must call base so that the detail button stays wired.
	/// </summary>
	public virtual void OnCreate() {
		SetButtonClick();
	}
	/// <summary>
	/// Does nothing before the first OnShow, when no info module exists yet.
	/// </summary>
	protected virtual void CleanInfo() {
		if (_infoMod != null)
			_infoMod.CleanInfo();
	}
}
