/*
 * Builds the shipyard's tab views: a ship list filtered by type, the defense tab for copy ships
 * with its search cooldown, the list row for one ship, and a label for the senior base rebuild
 * count. Each tab reads its data from Uinfo.Instance and rebuilds its ListView from scratch on
 * each refresh, clearing it and then adding rows in display order. Refreshes come from EventCenter
 * events, button clicks and OnShow. The type-filter tab keeps the selected tab in TabNum, so every
 * event redraws with the same filter. The defense tab counts its cooldown down once per second
 * through TimeManager and writes the remaining seconds back into the shared ShipYard state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
//=================战舰类型====================
public class _ShipyardItem
{
    public enum ShipYardItemType
    {
        Atk = 0,
        Def = 1
    }
}
/// <summary>
/// Tab that lists the player's used ships, filtered by six buttons: index 0 shows every type, and
/// indices 1 to 5 show ships whose type equals the index.
/// </summary>
public class _ShipyardTab4 : TabViewBase
{
    [TooltipAttribute("战舰列表")]
    private ListView _listView;
    [TooltipAttribute("按钮列表")]
    private Button[] _btnList;
    [TooltipAttribute("按钮状态图片")]
    private Sprite[] _spriteBtnState;
    [TooltipAttribute("按钮普通图标")]
    private Sprite[] _iconNormalTabBtns;
    [TooltipAttribute("按钮高亮图标")]
    private Sprite[] _iconHighLightTabBtns;
    [TooltipAttribute("空闲提示")]
    private GameObject _FreePage;
    [TooltipAttribute("解锁舰队")]
    private Text _textUnlockNum;
    [TooltipAttribute("上阵数量")]
    private Text _textUpNum;
    [TooltipAttribute("菜单按钮文字颜色")]
    private Color[] _colorMenu;
    /// <summary>
    /// Index of the selected filter button; it starts at 0, the all-types tab, and is passed to
    /// RefreshItems as the type filter.
    /// </summary>
    private int TabNum;
    /// <summary>
    /// Set in Awake to the most recently created instance.
    /// </summary>
    public static _ShipyardTab4 _instance;
    /// <summary>
    /// Scratch lists reused on each refresh to split ships into those assigned to a team and those
    /// without one; they are cleared before and after use.
    /// </summary>
    private List<P_ShipInfo> battleShips;
    private List<P_ShipInfo> freeShips;
    public override void Awake()
    {
        base.Awake();
        _instance = this;
        // An index in this array is both the tab number and the ship type used for filtering;
        // index 0 is the all-types button outside the scrolling menu.
        _btnList = new Button[6];
        _btnList[0] = transform.FindButton("ButtonAll");
        _btnList[1] = transform.FindButton("Menu/Scroll View/Viewport/Content/Button1");
        _btnList[2] = transform.FindButton("Menu/Scroll View/Viewport/Content/Button2");
        _btnList[3] = transform.FindButton("Menu/Scroll View/Viewport/Content/Button3");
        _btnList[4] = transform.FindButton("Menu/Scroll View/Viewport/Content/Button4");
        _btnList[5] = transform.FindButton("Menu/Scroll View/Viewport/Content/Button5");
        _spriteBtnState = new Sprite[2];
        _spriteBtnState[0] = AssetBundleLoader.Load<Sprite>("Button/btn_49");                // 被选上按钮状态
        _spriteBtnState[1] = AssetBundleLoader.Load<Sprite>("Button/btn_48");                    // 未选中按钮状态
        _iconNormalTabBtns = new Sprite[6];
        // The all-types tab has no type icon, so slot 0 stays null and SwitchTab never reads it.
        _iconNormalTabBtns[0] = null;
        _iconNormalTabBtns[1] = AssetBundleLoader.Load<Sprite>("ShipTypeIcons/1_0_0");
        _iconNormalTabBtns[2] = AssetBundleLoader.Load<Sprite>("ShipTypeIcons/2_0_0");
        _iconNormalTabBtns[3] = AssetBundleLoader.Load<Sprite>("ShipTypeIcons/3_0_0");
        _iconNormalTabBtns[4] = AssetBundleLoader.Load<Sprite>("ShipTypeIcons/4_0_0");
        _iconNormalTabBtns[5] = AssetBundleLoader.Load<Sprite>("ShipTypeIcons/5_0_0");
        _iconHighLightTabBtns = new Sprite[6];
        _iconHighLightTabBtns[0] = null;
        _iconHighLightTabBtns[1] = AssetBundleLoader.Load<Sprite>("ShipTypeIcons/1_0_1");
        _iconHighLightTabBtns[2] = AssetBundleLoader.Load<Sprite>("ShipTypeIcons/2_0_1");
        _iconHighLightTabBtns[3] = AssetBundleLoader.Load<Sprite>("ShipTypeIcons/3_0_1");
        _iconHighLightTabBtns[4] = AssetBundleLoader.Load<Sprite>("ShipTypeIcons/4_0_1");
        _iconHighLightTabBtns[5] = AssetBundleLoader.Load<Sprite>("ShipTypeIcons/5_0_1");

        _FreePage = transform.Find("Free_page").gameObject;
        _textUnlockNum = transform.Find<Text>("ButtomText/TextTeam");
        _textUpNum = transform.Find<Text>("ButtomText/TextNum");
        _colorMenu = new Color[2];
        // Index 0 colors the selected tab's label, index 1 every other label.
        _colorMenu[0] = Color.white;
        _colorMenu[1] = new Color(67f / 255f, 225f / 255f, 238f / 255f, 1f);
        Transform _listTransform = transform.Find("Scroll View");
        _listView = ListView.Create<_ShipyardItemIdle>(_listTransform);
        battleShips = new List<P_ShipInfo>();
        freeShips = new List<P_ShipInfo>();
        for (int i = 0; i < _btnList.Length; ++i)
        {
            var b = _btnList[i];
            // The loop index is copied so each listener captures its own tab number instead of the
            // shared loop variable.
            int tab = i;
            b.onClick.AddListener(() => { SwitchTab(tab); });
        }

        // Changes to fleets, ship stats, equipment, resources or items all redraw the list with
        // the current filter.
        EventCenter.Instance.ChangeFleetAtk.AddListener(() =>
        {
            RefreshItems(TabNum);
        });
        EventCenter.Instance.ShipLvChanged.AddListener(() =>
        {
            RefreshItems(TabNum);
        });
        EventCenter.Instance.ShipStarLvChanged.AddListener(() =>
        {
            RefreshItems(TabNum);
        });
        EventCenter.Instance.ShipEquipUpgrade.AddListener((slot) =>
        {
            RefreshItems(TabNum);
        });
        EventCenter.Instance.ShipAttributeChanged.AddListener(() =>
        {
            RefreshItems(TabNum);
        });
        EventCenter.Instance.ShipQuaChanged.AddListener(() =>
        {
            RefreshItems(TabNum);
        });
        EventCenter.Instance.UpdateResInfo.AddListener((info) =>
        {
            RefreshItems(TabNum);
        });
        EventCenter.Instance.UpdatePlayerItem.AddListener(() =>
        {
            RefreshItems(TabNum);
        });
        EventCenter.Instance.UpdateFleetInfo.AddListener(() =>
        {
            RefreshItems(TabNum);
        });
    }

    /// <summary>
    /// Rebuilds the list for one ship type, with 0 meaning all types. Ships with a team come first,
    /// ordered by team_id and then by descending score. Ships without a team follow, ordered by
    /// descending quality and then by descending score.
    /// </summary>
    private void RefreshItems(int type = 0)
    {
        // Listeners call this at any time, but the list is only rebuilt while the shipyard dialog
        // is open.
        if (!DialogManager.IsDialogShown("_D_Shipyard"))
            return;
        _listView.Clear();
        _textUnlockNum.text = string.Format(Lang.Get("已解锁舰队数量：{0}"), Uinfo.Instance.ShipYard.MaxAtkShipSlots);
        // Capacity is the fleet count times the slots per fleet; for example, 3 fleets of 5 slots
        // shows "x/15".
        int unlockShipNum = Uinfo.Instance.ShipYard.MaxFleetCount * Uinfo.Instance.ShipYard.MaxAtkShipSlots;
        _textUpNum.text = string.Format(Lang.Get("当前上阵战舰数量：{0}/{1}"), Uinfo.Instance.ShipYard.AtkShipsNum, unlockShipNum);
        List<P_ShipInfo> infos = Uinfo.Instance.ShipYard.UsedShips;

        int count = 0;
        battleShips.Clear();
        freeShips.Clear();

        for (int i = 0; i < infos.Count; i++)
        {
            var info = infos[i];
            // Type 0 matches every ship; any other value keeps only ships whose type equals the
            // tab.
            if (info.type == type || type == 0)
            {
                // A nonzero team_id means the ship is assigned to a fleet.
                if (info.team_id != 0)
                    battleShips.Add(info);
                else
                    freeShips.Add(info);
                count++;
            }
        }
        //按照队伍索引值去排序，在索引值的基础上按照战力从大到小排序
        IEnumerable<P_ShipInfo> battleSorted = from p in battleShips orderby p.team_id, Cfg.Ship.GetShipScore(p.ship_id) descending select p;
        // The LINQ query is deferred, so the sort runs here, while battleShips still holds this
        // refresh's ships.
        foreach (var item in battleSorted)
        {
            _ShipyardItemIdle ship = _listView.AddItem<_ShipyardItemIdle>();
            ship.Refresh(item);
        }
        // Clearing only after the loop has consumed the deferred query keeps the rows intact;
        // clearing earlier would leave the query nothing to sort.
        battleShips.Clear();
        //按照品质从大到小排序，在品质的基础上按照战力从大到小排序
        IEnumerable<P_ShipInfo> freeSorted = from p in freeShips orderby p.qua descending, Cfg.Ship.GetShipScore(p.ship_id) descending select p;

        foreach (var item in freeSorted)
        {
            _ShipyardItemIdle ship = _listView.AddItem<_ShipyardItemIdle>();
            ship.Refresh(item);
        }
        freeShips.Clear();

        // count covers both groups, so the idle page appears only when the filter matched no ship
        // at all.
        if (count == 0)
        {
            _FreePage.SetActive(true);
        }
        else
        {
            _FreePage.SetActive(false);
        }
    }
    /// <summary>
    /// Selects a tab by restyling every button as selected or unselected and then rebuilding the
    /// list with the new filter. Choosing the tab already in TabNum returns without restyling or
    /// refreshing, and that includes tab 0 before any other tab has been picked.
    /// </summary>
    public void SwitchTab(int tab)
    {
        if (tab == TabNum)
            return;
        TabNum = tab;
        var b = _btnList[TabNum];
        int c = 0;
        for (int i = 0; i < _btnList.Length; ++i)
        {
            if (ReferenceEquals(b, _btnList[i]))
            {
                // c ends as the index of the clicked button, which becomes the type passed to
                // RefreshItems.
                c = i;
                // 被选上按钮状态处理
                b.GetComponent<Image>().sprite = _spriteBtnState[0];
                // Button 0 has no type-icon child to swap.
                if (i != 0)
                {
                    b.transform.Find("Image").GetComponent<Image>().sprite = _iconHighLightTabBtns[i];
                }
                b.transform.Find("Text").GetComponent<Text>().color = _colorMenu[0];
            }
            else
            {
                // 未选中按钮状态处理
                _btnList[i].GetComponent<Image>().sprite = _spriteBtnState[1];
                if (i != 0)
                {
                    _btnList[i].transform.Find("Image").GetComponent<Image>().sprite = _iconNormalTabBtns[i];
                }
                _btnList[i].transform.Find("Text").GetComponent<Text>().color = _colorMenu[1];
            }
        }
        RefreshItems(c);
    }
    /// <summary>
    /// Redraws with the remembered tab each time the tab is shown.
    /// </summary>
    public override void OnShow()
    {
        RefreshItems(TabNum);
    }
}
//=============防御队伍=============
public class _ShipyardTabDef : TabViewBase
{
    private Button _btnClearTime;                      //消除冷却按钮
    private Button _btnSearch;                            //搜索按钮
    private Text _txtLeftTime;                    //冷却时间文本
    private GameObject _objTxtTip;                         //提示文本
    private GameObject _objTxtTip2;                       //提示文本
    /// <summary>
    /// Seconds of search cooldown left; loaded from ShipYard.refreshTime and reduced by one each
    /// second in the TimePassSecond handler.
    /// </summary>
    int refresh_time;                //监控的冷却时间

    private ListView _listView;                                  //列表
    /// <summary>
    /// The tick handler reads this list's Count, so RefreshShowInfo gives it an empty list before
    /// the server reply arrives.
    /// </summary>
    List<P_ShipYardMonst> _yardCopyShipInfo;                          //战舰列表
    List<P_ShipSdInfo> _yardSdShipInfo;                          //战舰防守信息
    _ShipYardDefItemModel _model;                  //防御控制器
    /// <summary>
    /// Finds the widgets, builds the fleet model and wires the buttons. It then starts the first
    /// data request through OnShow and subscribes to events and the per-second tick.
    /// </summary>
    public override void Awake()
    {
        _btnClearTime = transform.Find<Button>("Bottom/Copy/ButtonCD");
        _btnSearch = transform.Find<Button>("Bottom/Copy/ButtonGet");
        _txtLeftTime = transform.Find<Text>("Bottom/Copy/TextTime");
        _objTxtTip = transform.Find<Text>("Bottom/Copy/Text").gameObject;
        _objTxtTip2 = transform.Find<Text>("Bottom/Copy/TextTip").gameObject;

        _model = new _ShipYardDefItemModel(transform.Find("Fleet/_shipItemRoot"));
        Transform _listTransform;
        _listTransform = transform.Find("Scroll View");
        _listView = ListView.Create<_FleetDefItem>(_listTransform);

        InitButton();
        OnShow();
        //======监听======
        EventCenter.Instance.CopyDefendShips.AddListener(() =>
        {
            // A new defend copy triggers a full reload through RefreshShowInfo, while
            // ShipMonstRefresh below only redraws from ShipYard.CopyShips.
            _yardCopyShipInfo = Uinfo.Instance.ShipYard.CopyShips;
            RefreshShowInfo();
        });
        EventCenter.Instance.ShipMonstRefresh.AddListener(() =>
        {
            _yardCopyShipInfo = Uinfo.Instance.ShipYard.CopyShips;
            Refresh(_yardCopyShipInfo);
        });
        //========================

        TimeManager.Instance.TimePassSecond += (ts) =>
        {
            // At the maximum number of copy ships, the cooldown stops counting and only the limit
            // tip shows; counting resumes once the count drops below the maximum.
            if (_yardCopyShipInfo.Count >= Cfg.ShipYard.GetShipMonstMax())
            {
                _txtLeftTime.text = "";
                _objTxtTip.SetActive(false);
                _btnClearTime.gameObject.SetActive(false);
                _btnSearch.gameObject.SetActive(false);
                _objTxtTip2.SetActive(true);
                return;  //如果达到上限的话停止计时
            }
            if (refresh_time > 0)
            {
                refresh_time--;
                // The value is written back to the shared ShipYard state, which the clear-cooldown
                // button reads to price the remaining time.
                Uinfo.Instance.ShipYard.refreshTime = refresh_time;
                _txtLeftTime.text = Lang.Get("冷却时间 ") + "  " + GLobal.TimeFormat((float)refresh_time, false, true);
                _btnClearTime.gameObject.SetActive(true);
                _btnSearch.gameObject.SetActive(false);
                _objTxtTip.SetActive(true);
                _objTxtTip2.SetActive(false);
            }
            else
            {
                // With no cooldown left, the search button replaces the timer.
                _txtLeftTime.text = "";
                _btnClearTime.gameObject.SetActive(false);
                _btnSearch.gameObject.SetActive(true);
                _objTxtTip.SetActive(false);
                _objTxtTip2.SetActive(false);
            }
        };
    }

    public override void OnShow()
    {
        RefreshShowInfo();
    }
    /// <summary>
    /// Resets both lists to empty, then asks ShipYard to refresh the defend fleet. Its callback
    /// takes the copy ships and the cooldown, then redraws.
    /// </summary>
    private void RefreshShowInfo()
    {
        _yardCopyShipInfo = new List<P_ShipYardMonst>();
        _yardSdShipInfo = new List<P_ShipSdInfo>();
        Uinfo.Instance.ShipYard.RefreshDefendFleet(delegate (P_GetYardCopyShipInfo data)
        {
            _yardCopyShipInfo = Uinfo.Instance.ShipYard.CopyShips;
            refresh_time = Uinfo.Instance.ShipYard.refreshTime;

            Refresh(_yardCopyShipInfo);//进行初始化
        });
    }
    /// <summary>
    /// Rebuilds the list as copy ships from oldest to newest, then empty Add rows up to the
    /// configured maximum, then a single Lock row. It then fills the six-slot fleet model from the
    /// cached defense info, fetching that info first when none is cached.
    /// </summary>
    public void Refresh(List<P_ShipYardMonst> ships)
    {
        _listView.Clear();
        if (ships.Count == 0)
        {
            GetAddItem();
            GetLockItem();
        }
        else
        {
            //先按照进队时间来排序
            ships.Sort(delegate (P_ShipYardMonst a, P_ShipYardMonst b) { return a.create_ts - b.create_ts; });
            // The sort above works in place on the passed list, so the caller's list keeps the
            // ascending create_ts order.
            for (int j = 0; j < ships.Count; j++)
            {
                _listView.AddItem<_FleetDefItem>().Refresh(ships[j], DefState.Def);
            }
            GetAddItem();
            GetLockItem();

        }
        _yardSdShipInfo = Uinfo.Instance.StarMeeting.GetAllSdInfo();
        // A null result means the defense info is not loaded yet; it is requested here, and the
        // model is filled in the callback.
        if (_yardSdShipInfo == null)
        {
            Uinfo.Instance.StarMeeting.GetAllShipForSd(() =>
            {
                _model.Refresh(Uinfo.Instance.StarMeeting.GetAllSdInfo(),false);
            });
        }
        else
        {
            _model.Refresh(_yardSdShipInfo,false);
        }
       
    }
    // 初始化按键
    private void InitButton()
    {
        ShipYardInfo info = Uinfo.Instance.ShipYard;
        _btnClearTime.onClick.SetListener(() =>
        {
            //消除冷却按钮
            int left_time = info.refreshTime;
            if (left_time > 0)
            {
                // Cost in crystals is half the minutes left plus one, using integer division; 1500
                // seconds gives 1500/60 = 25, then 25/2 = 12, so 13.
                _AlertYesNo ret = Alert.YesNo(Lang.Get("是否花费{0}氪晶消除搜寻冷却时间"), (left_time /60 /2+1));
                ret.SetYesCallback(delegate
                {
                    info.AccTime(null);
                    ret.Close();
                });
            }
        });
        _btnSearch.onClick.SetListener(delegate
        {
            //搜寻按钮
            int time = info.refreshTime;
            // Searching works only once the cooldown has run out.
            if (time <= 0)
            {
                info.GetNewMonst();
                // Fetching the new cooldown restarts the local countdown through refresh_time.
                info.GetReflushTime(delegate
                {
                    refresh_time = info.refreshTime;
                });
            }
        });
    }
    private void GetAddItem()
    {
        // Adds one Add row per free place: with a maximum of 5 and 3 copy ships this adds 2 rows,
        // and none when the count already meets the maximum.
        for (int j = _yardCopyShipInfo.Count; j < Cfg.ShipYard.GetShipMonstMax(); j++)
        {
            _listView.AddItem<_FleetDefItem>().Refresh(null, DefState.Add);
        }
    }
    private void GetLockItem()
    {
        // Adds at most one Lock row, and only while the config reports that more copy ships can be
        // obtained.
        if (Cfg.ShipYard.CanGetMoreMonst())
        {
            _listView.AddItem<_FleetDefItem>().Refresh(null,DefState.Lock);
        }
    }
}
/// <summary>
/// List row for one ship: its name with type tag and quality color, level, icon, HP bar, quality
/// frame and team badge, plus buttons that open the ship's details or the share-to-chat dialog.
/// </summary>
public class _ShipyardItemIdle : ListItem
{
    private Text _Busy_textShipName;                             //船名称
    [TooltipAttribute("战舰图标")]                 //战舰图标
    private Image _Busy_imgShipIcon;
    [TooltipAttribute("图标背景")]                          //图标背景
    public Image _Busy_IconBack;
    private Slider _sdrHp;                                    //滑动条
    private Text _txtHp;                               //文本提示
    [TooltipAttribute("等级")]                                        //等级
    private Text _textLv;

    [TooltipAttribute("战舰详情按钮")]         //战舰详情按钮
    private Button _Details;
    [TooltipAttribute("战舰分享按钮")]         //战舰分享按钮
    private Button _share;
    /// <summary>
    /// The ship last passed to Refresh; the detail and share buttons act on it.
    /// </summary>
    P_ShipInfo ShipInfo;                                                      //舰船信息
    /// <summary>
    /// Badges for teams 1 to 3, stored at indices 0 to 2.
    /// </summary>
    public GameObject[] ImgTeamID;
    public override void OnCreate()
    {
        _Busy_textShipName = transform.Find<Text>("Busy/Text_01");
        _Busy_imgShipIcon = transform.Find<Image>("Busy/Icon/ImageShip");
        _Busy_IconBack = transform.Find<Image>("Busy/Icon/ImageBack");
        _sdrHp = transform.Find<Slider>("Busy/Slider");
        _txtHp = transform.Find<Text>("Busy/Slider/Text");
        _textLv = transform.Find<Text>("Busy/Text_Lv");
        _Details = transform.Find<Button>("Bg");
        _share = transform.Find<Button>("Busy/Button");
        ImgTeamID = new GameObject[3];
        ImgTeamID[0] = transform.Find("Busy/Image_01").gameObject;
        ImgTeamID[1] = transform.Find("Busy/Image_02").gameObject;
        ImgTeamID[2] = transform.Find("Busy/Image_03").gameObject;
        _Details.onClick.AddListener(() =>
        {
            DialogManager.Show<_D_Airship>().OnShow(this.ShipInfo);
        });
        _share.onClick.AddListener(()=> 
        {
            ShareShip();
        });
    }

    public void Refresh(P_ShipInfo info)
    {
        ShipInfo = info;
        // Status 1 maps to Busy; 0 and every other value map to Free.
        if (info.status == 0)
        {
            SetState(ShipSlotState.Free);
        }
        //空而且是已经配置上队伍了的状态
        else if (info.status == 1)
        {
            SetState(ShipSlotState.Busy);
        }
        else
        {
            SetState(ShipSlotState.Free);
        }
        _Busy_textShipName.text = GetShipName(info);
        _textLv.text = string.Format(Lang.Get("Lv.{0}"), info.ship_lv);
        _Busy_imgShipIcon.sprite = Cfg.Ship.GetShipIcon(info.ship_id, info.star_lv);
        // HP as a fraction from 0 to 1; 300 of 400 gives 0.75. The bar turns yellow whenever the
        // ship is below full HP.
        _sdrHp.value = (float)info.hp / (float)info.hp_max;
        _sdrHp.fillRect.transform.GetComponent<Image>().color = info.hp < info.hp_max ? Color.yellow : Color.green;
        _txtHp.text = info.hp + "/" + info.hp_max;
        _Busy_IconBack.sprite = Cfg.Ship.GetShipQuaIcon(Uinfo.Instance.ShipYard.GetShipQua(info.ship_id));
        SetTeamIdImg(info);
    }
    public void SetState(ShipSlotState state)
    {
        switch (state)
        {
            case ShipSlotState.Free:
                break;
            case ShipSlotState.Busy:
                break;
        }
    }
    /// <summary>
    /// The argument order differs from the placeholder order: {1} is the quality color, {0} the
    /// type tag, {2} the name and {3} the reform suffix chosen by star_lv.
    /// </summary>
    private string GetShipName(P_ShipInfo info)
    {
        //前面图标+品级颜色 战舰称+品级+“加”
        return string.Format("<Color={1}>{0}{2} {3}</Color>",
            Cfg.Ship.ShipTypeTag[Cfg.Ship.GetShipType(info.ship_id)],
            _ColorConfig.GetQuaColorText(Uinfo.Instance.ShipYard.GetShipQua(info.ship_id)),
            Cfg.Ship.GetShipName(info.ship_id),
            Constans.ReformNum[info.star_lv]);
    }
    /// <summary>
    /// Shows only the badge whose index plus one equals team_id; team 2 shows ImgTeamID[1], and a
    /// team_id of 0 or above 3 hides all three.
    /// </summary>
    private void SetTeamIdImg(P_ShipInfo info)
    {
        for (int i = 0; i < ImgTeamID.Length; i++)
        {
            if (i + 1 == info.team_id)
            {
                ImgTeamID[i].gameObject.SetActive(true);
            }
            else { ImgTeamID[i].gameObject.SetActive(false); }
        }
    }
    void ShareShip()
    {
        // Asserts that Refresh has run before the share button is used.
        Debug.Assert(ShipInfo != null, "ShipInfo should not null");
        DialogManager.Show<_D_ShareShipToChat>().OnShowShareShip(ShipInfo);
    }
}
/// <summary>
/// Shows the senior base rebuild count. It redraws when the tab is shown, when the base moves, and
/// when a construction at building_pos 8 finishes.
/// </summary>
public class _ShipyardTabRebuild : TabViewBase
{
    private Text _textTimes;
    public override void Awake()
    {
        base.Awake();
        _textTimes = transform.Find<Text>("Text_times");
        SetListerner();
    }
    private void SetListerner()
    {
        EventCenter.Instance.BaseMoveByAtk.AddListener(RefreshUi);
        EventCenter.Instance.ConstructingFinish.AddListener((teamInfo) =>
        {
            // Only a finished construction at building_pos 8 redraws the count.
            if (teamInfo.building_pos == 8)
                RefreshUi();
        });
    }
    public override void OnShow()
    {
        RefreshUi();
    }
    void RefreshUi()
    {
        int senior_count = Uinfo.Instance.BaseRebuild.Info.senior_rebuild_count;
        _textTimes.text = string.Format(Lang.Get("高级重建基地次数：{0}"), senior_count);
    }
}
