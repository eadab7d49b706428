/*
 * Builds the dialog that picks which idle ship to deploy to a mine slot. OnShow stores the slot,
 * fills the top panel with the deployed ship or a prompt, and opens tab 0. Every tab switch goes
 * through OnTabSwitch, which resets the scroll position, rebuilds the list through
 * SwitchTabContent and RefreshList, and shows the empty page when no list row is active. The list
 * holds idle ships sorted by quality and score, minus ships already in use elsewhere, and tabs
 * after the first also filter by ship type. The put-off button clears the slot through StarMeeting
 * and closes the dialog when that call completes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class _D_Top_ChangeMineFleet : Dialog
{
    private ListView _listView;
    private Text _title;
    private Image _currentShipIcon;
    private Image _currentShipIconBg;
    private Text _currentShipLvAndName;
    private Text _currentShipRobotNum;
    /// <summary>
    /// Top-panel roots: _currentBusy holds the deployed ship's details and the put-off button, and
    /// _currentFree holds the prompt for an empty slot.
    /// </summary>
    private GameObject _currentBusy, _currentFree;
    /// <summary>
    /// Shown instead of the list when the current tab has no active rows.
    /// </summary>
    [SerializeField] private GameObject _freePage;
    private ShipTypeTabs _shipTypeTabs;
    private Transform ItemsContent;
    /// <summary>
    /// The ship in the slot, or null when the slot's ship_id is 0.
    /// </summary>
    private P_ShipInfo TopShip;
    private P_MineShip TopMineShip;
    private int TabIndex;
    public Button BtnPutOff;
    /// <summary>
    /// Scroll content position captured at creation, restored on each tab switch so a new list
    /// starts at the top.
    /// </summary>
    private Vector3 OriginPos;
    private List<P_ShipInfo> allShips;

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        _title.text = Lang.Get("更换部署战舰");
        allShips = new List<P_ShipInfo>();
        // The content transform and its start position are cached before the tabs are created,
        // because OnTabSwitch reads both.
        ItemsContent = _listView.ScrollRect.content;
        OriginPos = ItemsContent.localPosition;
        // SwitchTab is handed to the tabs as a callback, while the rebuild itself happens in
        // OnTabSwitch through the helper's OnTabSwitch event.
        _shipTypeTabs.Create(SwitchTab);
        _shipTypeTabs.TabHelper.OnTabSwitch += OnTabSwitch;

        this.BtnPutOff.onClick.AddListener(() =>
        {
            // Close is passed as the completion callback, so the dialog stays open until the
            // put-off request returns.
            Uinfo.Instance.StarMeeting.PutOffMineShip(this.TopMineShip, this.Close);
        });
    }

    void OnTabSwitch(int oldTab, int newTab)
    {
        var content = ItemsContent;
        // Content is reactivated and moved back to OriginPos before rebuilding, so the list never
        // shows the previous tab's scroll offset.
        content.gameObject.SetActive(true);
        content.localPosition = OriginPos;
        SwitchTabContent(newTab);

        // Only active children count as rows. A content object that still has children but none
        // active still shows the empty page.
        int childCount = content.childCount;
        for (int i = 0; i < childCount; i++)
        {
            if (content.GetChild(i).gameObject.activeSelf)
            {
                _freePage.SetActive(false);
                return;
            }
        }
        _freePage.SetActive(true);
    }

    public void OnShow(P_MineShip mineShipInfo)
    {
        this.TopMineShip = mineShipInfo;
        // A ship_id of 0 marks an empty slot, and RefreshTop then shows the selection prompt
        // instead of ship details.
        this.TopShip = mineShipInfo.ship_id == 0 ? null : Uinfo.Instance.ShipYard.FindShip(mineShipInfo.ship_id);
        RefreshTop(TopShip);
        // Opening always lands on tab 0, the tab that is not filtered by ship type.
        SwitchTab(0);
    }

    public void SwitchTab(int type)
    {
        // When the requested tab is already current, SetTabCanSwitch is called on the helper
        // before SwitchTab. OnShow then runs on the tab view that SwitchTab returns.
        if (_shipTypeTabs.TabHelper.CurrentTabIndex == type)
        {
            _shipTypeTabs.TabHelper.SetTabCanSwitch();
        }
        _shipTypeTabs.TabHelper.SwitchTab(type).OnShow();
    }

    private void SwitchTabContent(int type)
    {
        TabIndex = type;
        RefreshList();
    }

    private void RefreshList()
    {

        _listView.Clear();
        // The local allShips shadows the field, so this.allShips below refers to the field.
        var allShips = Uinfo.Instance.ShipYard.IdleShips;
        var len = allShips.Count;
        this.allShips.Clear();

        var curSdShipIds = Uinfo.Instance.StarMeeting.GetSdIds();
        var curMineShipIds = Uinfo.Instance.StarMeeting.GetMineIds();

        // Sorted by quality, highest first, then by config score. For example, ships A (qua 3,
        // score 100), B (qua 3, score 200) and C (qua 4) come out as C, B, A.
        var r = allShips.OrderByDescending(a => a.qua).ThenByDescending(a => Cfg.Ship.GetShipScore(a.ship_id));

        if (TabIndex == 0)
        {
            foreach (var item in r)
            {
                // Ships whose ids appear in either StarMeeting id list are left out, so a ship is
                // never offered while it is already committed there.
                if (!curSdShipIds.Contains(item.ship_id) && !curMineShipIds.Contains(item.ship_id))
                {
                    _MineFleetSelectItem button =_listView.AddItem<_MineFleetSelectItem>();
                    button.Refresh(this.TopMineShip, item.ship_id);
                }
            }

            for (int i = 0; i < len; i++)
            {
                var ship = allShips[i];
                this.allShips.Add(ship);
            }
        }
        else
        {
            foreach (var item in r)
            {
                // Tabs other than 0 also keep only ships whose type equals the tab index. The tab
                // order must therefore match the type values.
                if (!curSdShipIds.Contains(item.ship_id) && !curMineShipIds.Contains(item.ship_id) && item.type == TabIndex)
                {
                    _MineFleetSelectItem button = _listView.AddItem<_MineFleetSelectItem>();
                    button.Refresh(this.TopMineShip, item.ship_id);
                }
            }

            for (int i = 0; i < len; i++)
            {
                var ship = allShips[i];
                this.allShips.Add(ship);
            }
        }
    }

    //刷新上阵战舰展示
    private void RefreshTop(P_ShipInfo shipInfo)
    {
        if (shipInfo == null)
        {
            _currentBusy.SetActive(false);
            _currentFree.SetActive(true);
            Text txt = _currentFree.GetComponentInChildren<Text>();
            //显示为可选择界面
            txt.text = Lang.Get("请选择您的上阵战舰");
            return;
        }

        _currentBusy.SetActive(true);
        _currentFree.SetActive(false);
        {
            // Total strength is taken from the ship's hp_max.
            _currentShipRobotNum.text = string.Format(Lang.Get("总兵力") + ": {0}", shipInfo.hp_max);
        }
        {
            // The level and name share one localized format string, and the text is colored by the
            // quality the shipyard reports for this ship.
            _currentShipLvAndName.text = string.Format(Lang.Get("Lv.{0} {1}"), shipInfo.ship_lv, Cfg.Ship.GetShipName(shipInfo.ship_id));
            _currentShipLvAndName.color = _ColorConfig.GetQuaColor(Uinfo.Instance.ShipYard.GetShipQua(shipInfo.ship_id));
        }
        {
            // The icon depends on both ship id and star level, and the background depends only on
            // quality.
            _currentShipIcon.sprite = Cfg.Ship.GetShipIcon(shipInfo.ship_id, shipInfo.star_lv);
            _currentShipIconBg.sprite = Cfg.Ship.GetShipQuaIcon(Uinfo.Instance.ShipYard.GetShipQua(shipInfo.ship_id));
        }
    }

    protected override void InitRef()
    {
        _listView = ListView.Create<_MineFleetSelectItem>(transform.Find("Main/Main/Busy/Main_02"));
        _title = transform.FindText("Main/Bg/Text_Title");
        _currentShipIcon = transform.Find<Image>("Main/TopInf_02/Icon/Icon");
        _currentShipIconBg = transform.Find<Image>("Main/TopInf_02/Icon/Back");
        _currentShipLvAndName = transform.FindText("Main/TopInf_02/Text_Name");
        _currentShipRobotNum = transform.FindText("Main/TopInf_02/Hp");
        _currentBusy = transform.Find("Main/TopInf_02").gameObject;
        _currentFree = transform.Find("Main/TopInf_01").gameObject;
        _freePage = transform.Find("Main/Main/Free").gameObject;
        var content = transform.Find<RectTransform>("Main/Main/Busy/Main_02/Viewport/Content_1");
        // All six tab entries point at the same content transform, so every tab renders into one
        // shared list that RefreshList rebuilds. The first button is found outside the scroll
        // view's content.
        _shipTypeTabs = new ShipTypeTabs(
             new RectTransform[] { content, content, content, content, content, content },
             new Button[]
             {
                 transform.FindButton("Main/Menu/Scroll View/Button"),
                 transform.FindButton("Main/Menu/Scroll View/Viewport/Content/Button01"),
                 transform.FindButton("Main/Menu/Scroll View/Viewport/Content/Button02"),
                 transform.FindButton("Main/Menu/Scroll View/Viewport/Content/Button03"),
                 transform.FindButton("Main/Menu/Scroll View/Viewport/Content/Button04"),
                 transform.FindButton("Main/Menu/Scroll View/Viewport/Content/Button05")
             });
        // The put-off button lives under the busy panel, so it is hidden whenever the slot is
        // empty.
        this.BtnPutOff = transform.FindButton("Main/TopInf_02/Btn_Off");
    }
}
