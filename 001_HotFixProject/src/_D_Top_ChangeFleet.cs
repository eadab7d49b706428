/*
 * Popup for choosing the ship that goes into a team slot, or into a special slot when teamid is
 * -1. OnShow stores the team and slot, fills the header from the current ship and selects a tab.
 * OnTabSwitch, hooked to the tab helper, rebuilds the list through RefreshList and shows the empty
 * page when no item is active. The tab index is the ship type, with 0 meaning all types. Ships
 * whose ids StarMeeting returns from GetSdIds or GetMineIds are left out of every list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class _D_Top_ChangeFleet : Dialog {
	private ListView _listView;
	
	private Text _title;
	
	private Image _currentShipIcon;
	
	private Image _currentShipIconBg;
	
	private Text _currentShipLvAndName;
	
	private Text _currentShipRobotNum;
	
	private Button _btnDown;
	
	private GameObject _currentBusy;
	
	private GameObject _currentFree;
	
	/// <summary>
	/// InitRef also assigns this by path.
	/// </summary>
	[SerializeField]
	private GameObject _freePage;
	
	private ShipTypeTabs _shipTypeTabs;
	
	/// <summary>
	/// Three team badges; SetTeamIdImg shows the one at index team_id - 1.
	/// </summary>
	public GameObject[] ImgTeamID;
	
	private Transform ItemsContent;
	
	private P_ShipInfo TopShip;
	
	private int TabIndex;
	
	private Vector3 OriginPos;
	
	private int _teamid;
	
	private int _pos;
	
	/// <summary>
	/// Scratch list reused for each sorted pass in RefreshList and cleared before each fill.
	/// </summary>
	private List<P_ShipInfo> allShips;
	
	public override bool IsFullScreen() {
		return false;
	}
	
	protected override void OnCreate() {
		_title.text = Lang.Get("更换出战战舰");
		allShips = new List<P_ShipInfo>();
		ItemsContent = _listView.ScrollRect.content;
		// Scroll start position, restored on every tab switch so each list starts where the first
		// one did.
		OriginPos = ItemsContent.localPosition;
		_shipTypeTabs.Create(SwitchTab);
		var tabHelper = _shipTypeTabs.TabHelper;
		// Adds OnTabSwitch to any handlers already on the helper instead of replacing them.
		tabHelper.OnTabSwitch = (System.Action<int, int>)System.Delegate.Combine(tabHelper.OnTabSwitch, new System.Action<int, int>(OnTabSwitch));
	}
	
	void OnTabSwitch(int oldTab, int newTab) {
		Transform itemsContent = ItemsContent;
		itemsContent.gameObject.SetActive(true);
		itemsContent.localPosition = OriginPos;
		SwitchTabContent(newTab);
		// Only active children count, so inactive objects under the content do not hide the empty
		// page.
		int childCount = itemsContent.childCount;
		for (int i = 0; i < childCount; i++) {
			if (itemsContent.GetChild(i).gameObject.activeSelf) {
				_freePage.SetActive(false);
				return;
			}
		}
		_freePage.SetActive(true);
	}
	
	public void OnShow(P_ShipInfo shipInfo, int 
		teamid, int shipId = -1, int pos = 0) {
		_teamid = teamid;
		_pos = pos;
		// The take-down button is hidden here; RefreshList shows it again only for teamid -1.
		_btnDown.gameObject.SetActive(false);
		TopShip = shipInfo;
		RefreshTop(shipInfo);
		// A ship-attack mission mark with a ship id opens the tab for that ship's type; otherwise
		// tab 0 opens.
		var shipMark = MissionUtils.TryGetMark<M_ShipSetAtk>();
		if (shipMark != null && shipMark._shipId > 0) {
			SwitchTab(Cfg.Ship.GetShipType(shipMark._shipId));
		} else {
			SwitchTab(0);
		}
	}
	
	public void SwitchTab(int type) {
		// When the request matches the current tab, SetTabCanSwitch runs first, so reopening the
		// dialog on the tab left selected still goes through SwitchTab.
		if (_shipTypeTabs.TabHelper.CurrentTabIndex == type) {
			_shipTypeTabs.TabHelper.SetTabCanSwitch();
		}
		_shipTypeTabs.TabHelper.SwitchTab(type).OnShow();
	}
	
	void SwitchTabContent(int type) {
		TabIndex = type;
		RefreshList(TopShip);
	}
	
	void RefreshList(P_ShipInfo shipInfo) {
		_listView.Clear();
		List<P_ShipInfo> idleShips = Uinfo.Instance.ShipYard.IdleShips;
		List<P_ShipInfo> attackShips = Uinfo.Instance.ShipYard.AttackShips;
		int idleCount = idleShips.Count;
		List<int> sdIds = Uinfo.Instance.StarMeeting.GetSdIds();
		List<int> mineIds = Uinfo.Instance.StarMeeting.GetMineIds();
		allShips.Clear();
		// Special slot: only idle ships are listed, sorted by quality and then score descending,
		// and the tab is ignored. The take-down button removes the ship at _pos and then closes
		// the dialog.
		if (_teamid == -1) {
			_btnDown.gameObject.SetActive(true);
			_btnDown.onClick.SetListener(delegate
												   {
				Uinfo.Instance.StarMeeting.TakeDownSdShip(this._pos, this.Close);
			});
			foreach (P_ShipInfo item in 
				from a in idleShips
				orderby a.qua descending,
					Cfg.Ship.GetShipScore(a.ship_id) descending
				select a) {
				if (!sdIds.Contains(item.ship_id) && !mineIds.Contains(item.ship_id)) {
					_FleetSelectItem selectItem = _listView.AddItem<_FleetSelectItem>();
					selectItem.Refresh(shipInfo, item.ship_id, item.ship_lv, Cfg.Ship.GetShipName(item.ship_id), item.hp, Cfg.Ship.GetShipIcon(item.ship_id, item.star_lv), _teamid, _pos);
				}
			}
			return;
		}
		// Tab 0 lists attack ships of other teams first, by team id ascending and then score
		// descending, and then idle ships by quality and then score. E.g. for team 2, team 1 ships
		// come before team 3 ships, then the idle ones.
		if (TabIndex == 0) {
			for (int i = 0; i < attackShips.Count; i++) {
				P_ShipInfo pShipInfo = attackShips[i];
				if (pShipInfo.team_id != _teamid) {
					allShips.Add(pShipInfo);
				}
			}
			foreach (P_ShipInfo item in 
				from a in allShips
				orderby a.team_id,
					Cfg.Ship.GetShipScore(a.ship_id) descending
				select a) {
				if (!sdIds.Contains(item.ship_id) && !mineIds.Contains(item.ship_id)) {
					_FleetSelectItem selectItem = _listView.AddItem<_FleetSelectItem>();
					selectItem.Refresh(shipInfo, item.ship_id, item.ship_lv, Cfg.Ship.GetShipName(item.ship_id), item.hp, Cfg.Ship.GetShipIcon(item.ship_id, item.star_lv), _teamid, 0);
				}
			}
			allShips.Clear();
			for (int i = 0; i < idleCount; i++) {
				P_ShipInfo pShipInfo2 = idleShips[i];
				allShips.Add(pShipInfo2);
			}
			foreach (P_ShipInfo item in 
				from a in allShips
				orderby a.qua descending,
					Cfg.Ship.GetShipScore(a.ship_id) descending
				select a) {
				if (!sdIds.Contains(item.ship_id) && !mineIds.Contains(item.ship_id)) {
					_FleetSelectItem selectItem = _listView.AddItem<_FleetSelectItem>();
					selectItem.Refresh(shipInfo, item.ship_id, item.ship_lv, Cfg.Ship.GetShipName(item.ship_id), item.hp, Cfg.Ship.GetShipIcon(item.ship_id, item.star_lv), _teamid, 0);
				}
			}
		} else {
			// Other tabs keep only ships whose type equals TabIndex; here attack ships are sorted
			// by team id alone.
			for (int i = 0; i < attackShips.Count; i++) {
				P_ShipInfo pShipInfo3 = attackShips[i];
				if (pShipInfo3.type == TabIndex && pShipInfo3.team_id != _teamid) {
					allShips.Add(pShipInfo3);
				}
			}
			foreach (P_ShipInfo item in 
				from a in allShips
				orderby a.team_id
				select a) {
				if (!sdIds.Contains(item.ship_id) && !mineIds.Contains(item.ship_id)) {
					_FleetSelectItem selectItem = _listView.AddItem<_FleetSelectItem>();
					selectItem.Refresh(shipInfo, item.ship_id, item.ship_lv, Cfg.Ship.GetShipName(item.ship_id), item.hp, Cfg.Ship.GetShipIcon(item.ship_id, item.star_lv), _teamid, 0);
				}
			}
			allShips.Clear();
			for (int i = 0; i < idleCount; i++) {
				P_ShipInfo pShipInfo4 = idleShips[i];
				if (pShipInfo4.type == TabIndex) {
					allShips.Add(pShipInfo4);
				}
			}
			foreach (P_ShipInfo item in 
				from a in allShips
				orderby a.qua descending,
					Cfg.Ship.GetShipScore(a.ship_id) descending
				select a) {
				if (!sdIds.Contains(item.ship_id) && !mineIds.Contains(item.ship_id)) {
					_FleetSelectItem selectItem = _listView.AddItem<_FleetSelectItem>();
					selectItem.Refresh(shipInfo, item.ship_id, item.ship_lv, Cfg.Ship.GetShipName(item.ship_id), item.hp, Cfg.Ship.GetShipIcon(item.ship_id, item.star_lv), _teamid, 0);
				}
			}
		}
	}
	
	void RefreshTop(P_ShipInfo shipInfo) {
		// Null means the slot is empty, so the free header with a prompt replaces the ship
		// details.
		if (shipInfo == null) {
			_currentBusy.SetActive(false);
			_currentFree.SetActive(true);
			Text componentInChildren = _currentFree.GetComponentInChildren<Text>();
			componentInChildren.text = Lang.Get("请选择您的上阵战舰");
		} else {
			_currentBusy.SetActive(true);
			_currentFree.SetActive(false);
			// Shows hp_max, the ship's full total, not its current hp.
			_currentShipRobotNum.text = string.Format(Lang.Get("总兵力") + ": {0}", shipInfo.hp_max);
			_currentShipLvAndName.text = string.Format(Lang.Get("Lv.{0} {1}"), shipInfo.ship_lv, Cfg.Ship.GetShipName(shipInfo.ship_id));
			_currentShipLvAndName.color = _ColorConfig.GetQuaColor(Uinfo.Instance.ShipYard.GetShipQua(shipInfo.ship_id));
			SetTeamIdImg(shipInfo);
			_currentShipIcon.sprite = Cfg.Ship.GetShipIcon(shipInfo.ship_id, shipInfo.star_lv);
			_currentShipIconBg.sprite = Cfg.Ship.GetShipQuaIcon(Uinfo.Instance.ShipYard.GetShipQua(shipInfo.ship_id));
		}
	}
	
	void SetTeamIdImg(P_ShipInfo info) {
		for (int i = 0; i < ImgTeamID.Length; i++) {
			// E.g. team_id 2 shows only Image_02; 0 or anything above 3 shows none.
			if (i + 1 == info.team_id) {
				ImgTeamID[i].gameObject.SetActive(true);
			} else {
				ImgTeamID[i].gameObject.SetActive(false);
			}
		}
	}
	
	protected override void InitRef() {
		_listView = ListView.Create<_FleetSelectItem>(transform.Find("Main/Main/Busy/Main_02"));
		_title = transform.FindText("Main/Bg/Text_Title", true);
		_currentShipIcon = transform.Find<Image>("Main/TopInf_02/Icon/Icon", true);
		_currentShipIconBg = transform.Find<Image>("Main/TopInf_02/Icon/Back", true);
		_currentShipLvAndName = transform.FindText("Main/TopInf_02/Text_Name", true);
		_currentShipRobotNum = transform.FindText("Main/TopInf_02/Hp", true);
		_btnDown = transform.Find<Button>("Main/TopInf_02/BtnDown", true);
		_currentBusy = transform.Find("Main/TopInf_02").gameObject;
		_currentFree = transform.Find("Main/TopInf_01").gameObject;
		_freePage = transform.Find("Main/Main/Free").gameObject;
		ImgTeamID = new GameObject[]
		{
			transform.Find("Main/TopInf_02/Image_01").gameObject,
			transform.Find("Main/TopInf_02/Image_02").gameObject,
			transform.Find("Main/TopInf_02/Image_03").gameObject
		};
		// All six tabs share one content rect, so a single list serves every tab and RefreshList
		// does the filtering.
		RectTransform contentRt = transform.Find<RectTransform>("Main/Main/Busy/Main_02/Viewport/Content_1", true);
		RectTransform[] contnet = new RectTransform[]
		{
			contentRt,
			contentRt,
			contentRt,
			contentRt,
			contentRt,
			contentRt
		};
		// The buttons are passed in the same order as the six content entries.
		_shipTypeTabs = new ShipTypeTabs(contnet, new Button[]
		{
			transform.FindButton("Main/Menu/Scroll View/Button", true),
			transform.FindButton("Main/Menu/Scroll View/Viewport/Content/Button01", true),
			transform.FindButton("Main/Menu/Scroll View/Viewport/Content/Button02", true),
			transform.FindButton("Main/Menu/Scroll View/Viewport/Content/Button03", true),
			transform.FindButton("Main/Menu/Scroll View/Viewport/Content/Button04", true),
			transform.FindButton("Main/Menu/Scroll View/Viewport/Content/Button05", true)
		});
	}
}
