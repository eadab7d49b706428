/*
 * Builds several game dialogs and one reusable slot view on the project's MonoClass and Dialog
 * bases: a slot that shows or hides an icon and a quality frame, a three-tab shop, a two-tab
 * leaderboard, a rebel ship search and a reconnaissance order. Each dialog finds its widgets in
 * InitRef, wires buttons, tabs and listeners in OnCreate, and is filled through an OnShow call.
 * The leaderboard loads more entries from WorldRankInfo when a list is scrolled near its end. The
 * ship search keeps the server's found-ship flags on the rebel state it was shown with. The
 * reconnaissance dialog turns a chosen level offset into energy and gold costs before sending its
 * request.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Wraps one slot under a transform, with its parts found by child name; Refresh fills the slot and
/// Clear empties it while leaving the change button visible.
/// </summary>
public class _ResolveItem : MonoClass
{
    protected Image _icon;
    protected Image _qua;

    public Button _equip;
    public _ResolveItem(Transform trans) : base(trans)
    {
        _icon = trans.Find<Image>("Img_icon");
        _qua = trans.Find<Image>("Img_qua");

        _equip = trans.Find<Button>("Btn_change");

    }

    /// <summary>
    /// radar_id picks the icon from the radar config and qua picks the quality frame; both images
    /// are switched back on because Clear hides them.
    /// </summary>
    public void Refresh(int radar_id, int qua)
    {
        _icon.gameObject.SetActive(true);
        _qua.gameObject.SetActive(true);
      
        _icon.sprite = Cfg.Radar.GetIcon(radar_id);
        _qua.sprite = SpriteConfig.GetQuaIcon(qua);
    }

    public void Clear()
    {
        _icon.gameObject.SetActive(false);
        _qua.gameObject.SetActive(false);

        _equip.gameObject.SetActive(true);
    }

    public void DoEffect()
    {

    }
}

/// <summary>
/// Full-screen shop with three tabs; tab i is bound to button i, and _tabBtns and _tabs share that
/// index, so all three orderings must stay aligned.
/// </summary>
public class _D_RadarShop : DialogWithTabs
{
    public _ShopRadarTab _ShopRadarTab;
    public _ShopWavTab _ShopWavTab;
    public _ShopTechTab _ShopTechTab;
    /// <summary>
    /// Shows the formatted bag count of item 50001, refreshed on open and on each BuyRadar
    /// broadcast.
    /// </summary>
    private Text _txtBodao;
    
   
    private Button[] _tabBtns;
    private TabViewBase[] _tabs;

    protected override void InitRef()
    {
        _ShopRadarTab = UI["Tab_01"].AddBehaviour<_ShopRadarTab>();
        _ShopWavTab = UI["Tab_02"].AddBehaviour<_ShopWavTab>();
        _ShopTechTab = UI["Tab_03"].AddBehaviour<_ShopTechTab>();

        // The order of these buttons defines each tab's index, which ShowTabView and CloseTabView
        // use to restyle the matching button.
        _tabBtns = new Button[3]
                                {
                transform.Find<Button>("Btn_Tap/Btn_Tab1"),
                transform.Find<Button>("Btn_Tap/Btn_Tab2"),
                transform.Find<Button>("Btn_Tap/Btn_Tab3"),
                };
        _txtBodao = transform.Find<Text>("Title/Button/TextTx");
    }

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        RegisterTab(_ShopRadarTab, _tabBtns[0]);
        RegisterTab(_ShopWavTab, _tabBtns[1]);
        RegisterTab(_ShopTechTab, _tabBtns[2]);

        this._tabs = new TabViewBase[]
        {
            _ShopRadarTab, _ShopWavTab, _ShopTechTab
        };

        // Registered once when the dialog is created, so the count text follows every later radar
        // purchase.
        EventCenter.Instance.BuyRadar.AddListener(ShowBodao);
    }

    public void ShowBodao()
    {
        _txtBodao.text = GLobal.NumFormat(Uinfo.Instance.Bag.GetItemCount(50001));
    }

    public void OnShow(int tabIndex = -1)
    {
        ShowBodao();

        // Zero or below, including the default -1, opens the first tab; larger values are passed
        // through as they are, so callers must stay within 0 to 2.
        if (tabIndex <= 0)
            SwitchTab(0);
        else
            SwitchTab(tabIndex);
    }

    /// <summary>
    /// Tab views already exist from InitRef, so this only returns the stored instance for the
    /// index.
    /// </summary>
    public override ITabView CreateTabView(int tabIndex)
    {
        return _tabs[tabIndex];
    }

    public override void ShowTabView(ITabView tabView)
    {
        var index = tabView.TabIndex;

        // The selected tab gets sprite btn_12 and white text; CloseTabView restores btn_13 and the
        // light blue, so the two methods must stay paired.
        _tabBtns[index].image.sprite = AssetBundleLoader.Load<Sprite>("Button/btn_12");
        _tabBtns[index].GetComponentInChildren<Text>().color = Color.white;
        // The cast relies on every registered tab being a TabViewBase, which holds for the three
        // registered in OnCreate.
        var view = tabView as TabViewBase;
        view.transform.gameObject.SetActive(true);
    }

    public override void CloseTabView(ITabView tabView)
    {
        var index = tabView.TabIndex;

        _tabBtns[index].image.sprite = AssetBundleLoader.Load<Sprite>("Button/btn_13");
        _tabBtns[index].GetComponentInChildren<Text>().color = new Color(0.4941176f, 0.8980392f, 1);
        TabViewBase view = tabView as TabViewBase;
        view.transform.gameObject.SetActive(false);
    }

}

/// <summary>
/// Full-screen leaderboard with a universe tab at index 0 and a galaxy tab at index 1; every
/// per-tab array below uses the same indexing.
/// </summary>
class _D_Rank : DialogWithTabs
{
    /// <summary>
    /// Distance in pixels still hidden below the viewport at which the next page is requested.
    /// </summary>
    readonly int MinBorderDistance = 20;
    ListView _universeList;
    ListView _galaxyList;
    RectTransform[] _listContent;
    RectTransform[] _listScrollRect;

    Text[] _textRankNum;
    Text[] _textPlayerName;
    Text[] _textLevel;
    Text[] _textMilitaryRank;
    Text[] _textPpt;

    _UnionIcon[] _iconUnion;

    /// <summary>
    /// Looked up from the main module on each access rather than stored.
    /// </summary>
    WorldRankInfo WorldRank
    {
        get { return main.GetModule<WorldRankInfo>(); }
    }
    Button[] _tabBtns;
    TabViewBase[] _tabs;

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void InitRef()
    {
        _universeList = ListView.Create<_UniverseRankListItem>(transform.Find("Tab_01/ScrollView_1"));
        _galaxyList = ListView.Create<_UniverseRankListItem>(transform.Find("Tab_02/ScrollView_2"));

        _listContent = new[] { UI.Get<RectTransform>("Content_1"), UI.Get<RectTransform>("Content_2"),  };
        _listScrollRect = new[] { UI.Get<RectTransform>("ScrollView_1"), UI.Get<RectTransform>("ScrollView_2"), };

        _textRankNum = new[] { UI.Text("Text_RankNum1"), UI.Text("Text_RankNum2") };
        _textPlayerName = new[] { UI.Text("Text_PlayerName1"), UI.Text("Text_PlayerName2") };
        _textLevel = new[] { UI.Text("Text_Level1"), UI.Text("Text_Level2") };
        _textMilitaryRank = new[] { UI.Text("Text_MilitaryRank1"), UI.Text("Text_MilitaryRank2") };
        _textPpt = new[] { UI.Text("Text_Ppt1"), UI.Text("Text_Ppt2") };

        _iconUnion = new[]
        {
            new _UnionIcon(transform.Find<Image>("Tab_01/UserInf/UnionIcon_1/Image")),
            new _UnionIcon(transform.Find<Image>("Tab_02/UserInf/UnionIcon_2/Image")),
        };

        _tabBtns = new[]
        {
            UI.Button("Btn_Tab1"),
            UI.Button("Btn_Tab2"),
        };

        _tabs = new[]
        {
            UI.GetGO("Tab_01").AddBehaviour<TabViewBase>(),
            UI.GetGO("Tab_02").AddBehaviour<TabViewBase>(),
        };
    }

    protected override void OnCreate()
    {
        base.OnCreate();

        // The loop count matches the two entries in _tabs and _tabBtns.
        for (int i = 0; i < 2; i++)
        {
            RegisterTab(_tabs[i], _tabBtns[i]);
        }

        helpType = HelpType.WorldRank;
    }

    /// <summary>
    /// Both lists are rebuilt only after WorldRankInfo finishes its refresh; callback runs after
    /// that, so callers can rely on filled lists.
    /// </summary>
    public void Refresh(Action callback)
    {
        WorldRank.Refresh(() =>
        {
            RefreshUniverseList();
            RefreshGalaxyList();
        
        
            if (callback != null)
                callback();
        });
    }

    /// <summary>
    /// The header row shows the player's own entry, then the list is cleared and rebuilt, redrawing
    /// every entry currently in rank_list.
    /// </summary>
    public void RefreshUniverseList()
    {
        var ranks = WorldRank.UniverseRankList;
        var me = ranks.my_rank;

        _textRankNum[0].text = me.rank + "";
        _textPlayerName[0].text = me.uname;
        _textLevel[0].text = Lang.Get("Lv.") + me.ulevel;
        // uoffice_lv is used directly as an index into MilityLevelName, so it must lie within that
        // table.
        _textMilitaryRank[0].text = Constans.MilityLevelName[me.uoffice_lv];
        _textPpt[0].text = me.upower + "";
        _iconUnion[0].SetUnion(me.ustate);

        _universeList.Clear();
        for (int i = 0; i < ranks.rank_list.Count; i++)
        {
            var item = _universeList.AddItem<_UniverseRankListItem>();
            item.Refresh(ranks.rank_list[i]);
        }
    }

    public void RefreshGalaxyList()
    {
        var ranks = WorldRank.GalaxyRankList;
        var me = ranks.my_rank;

        _textRankNum[1].text = me.rank + "";
        _textPlayerName[1].text = me.uname;
        _textLevel[1].text = Lang.Get("Lv.") + me.ulevel;
        _textMilitaryRank[1].text = Constans.MilityLevelName[me.uoffice_lv];
        _textPpt[1].text = me.upower + "";
        _iconUnion[1].SetUnion(me.ustate);

        _galaxyList.Clear();
        for (int i = 0; i < ranks.rank_list.Count; i++)
        {
            var item = _galaxyList.AddItem<_UniverseRankListItem>();
            item.Refresh(ranks.rank_list[i]);
        }
    }


    /// <summary>
    /// Example: content height 1000, content y 380 and viewport height 600 leave 20, which is not
    /// below 20, so nothing happens; at y 390 only 10 is left and the next page is requested.
    /// </summary>
    void DetectUBottom(Vector2 call)
    {
        var pos = _listContent[0].transform.localPosition.y;
        var left = _listContent[0].sizeDelta.y - pos - _listScrollRect[0].rect.height;
        if (left < MinBorderDistance)
        {
            OnUniverseBottom();
        }
    }
    void DetectGBottom(Vector2 call)
    {
        var pos = _listContent[1].transform.localPosition.y;
        var left = _listContent[1].sizeDelta.y - pos - _listScrollRect[1].rect.height;
        if (left < MinBorderDistance)
        {
            OnGalaxyBottom();
        }
    }
    /// <summary>
    /// Both lists are reset to the top before the bottom detectors are attached; removing all
    /// listeners first keeps reopened dialogs from stacking handlers.
    /// </summary>
    public void OnShow()
    {
        Refresh(() =>
        {
            SwitchTab(0);
            _universeList.ScrollRect.normalizedPosition = Vector2.up;
            _galaxyList.ScrollRect.normalizedPosition = Vector2.up;

            _universeList.ScrollRect.onValueChanged.RemoveAllListeners();
            _universeList.ScrollRect.onValueChanged.AddListener(DetectUBottom);

            _galaxyList.ScrollRect.onValueChanged.RemoveAllListeners();
            _galaxyList.ScrollRect.onValueChanged.AddListener(DetectGBottom);
        });
    }

    /// <summary>
    /// The detector is detached while the request is in flight, so further scroll events send no
    /// more requests. It is reattached only when GotData is true, so once a request brings nothing
    /// new, paging stops until OnShow attaches it again.
    /// </summary>
    public void OnUniverseBottom()
    {
        _universeList.ScrollRect.StopMovement();
        _universeList.ScrollRect.onValueChanged.RemoveListener(DetectUBottom);

        WorldRank.GetUniverseRank((bool GotData) =>
        {
            RefreshUniverseList();
            if (GotData)
            {
                _universeList.ScrollRect.onValueChanged.AddListener(DetectUBottom);
            }
        });
    }

    /// <summary>
    /// Same paging guard as OnUniverseBottom, applied to the galaxy list.
    /// </summary>
    public void OnGalaxyBottom()
    {
        _galaxyList.ScrollRect.onValueChanged.RemoveListener(DetectGBottom);

        WorldRank.GetGalaxyRank((bool GotData) =>
        {
            RefreshGalaxyList();
            if (GotData)
            {
                _galaxyList.ScrollRect.StopMovement();
                _galaxyList.ScrollRect.onValueChanged.AddListener(DetectGBottom);
            }
        });
    }

}
/// <summary>
/// Popup for searching a rebel stage for one or two reward ships; get_first and get_second on
/// _rebelInfo, 0 or 1, record which ships have already been found.
/// </summary>
public class _D_RebelShipSelect : Dialog
{
    Button _btnMain;
    P_Rebel_state _rebelInfo;
    bool _isFree;
    int _price;
    Action _callback;

    _RebelShipItem[] shipNodes;

    public override bool IsFullScreen()
    {
        return false;
    }

    /// <summary>
    /// Resets the search cost state and notifies the caller passed to OnShow.
    /// </summary>
    protected override void OnClose()
    {
        this._isFree = false;
        this._price = 0;
        if (_callback != null)
            _callback();
    }

    protected override void InitRef()
    {
        _btnMain = UI.Button("Btn_Main");
        // Node 1 serves the single-ship layout; nodes 2 and 3 serve the two-ship layout.
        shipNodes = new _RebelShipItem[]
        {
            new _RebelShipItem(ObjectGroup.AddOrGet(UI["ShipNode_1"])),
            new _RebelShipItem(ObjectGroup.AddOrGet(UI["ShipNode_2"])),
            new _RebelShipItem(ObjectGroup.AddOrGet(UI["ShipNode_3"])),
        };
    }

    protected override void OnCreate()
    {
        _btnMain.onClick.AddListener(() =>
        {
            if (_rebelInfo == null)
                return;

            // The sound plays only for free searches; the cost check below still runs, with _price
            // at 0.
            if (_isFree)
                Game.Instance.AudioManager.PlaySound(AudioType.UI, 83, 1.0f, 0f);

            // The search request is sent only when CheckWithFalseHandle returns true for the
            // current price.
            var cost = new ItemShipSection(_price);
            if (cost.CheckWithFalseHandle())
            {
                Uinfo.Instance.Stage.GetRebelShip(_rebelInfo.mid, OnSearchShip);
            }
        });
    }

    public void OnShow(P_Rebel_state rebelInfo, Action callback)
    {
        _rebelInfo = rebelInfo;
        _callback = callback;
        UpdateUI();
    }

    void OnSearchShip(P_GetRebelReward data)
    {
        //前面两个索引 分别是上层的ship1 和ship2 
        var first = _rebelInfo.get_first;
        _rebelInfo.get_first = data.get_first;
        _rebelInfo.get_second = data.get_second;

        // The old get_first is kept so the change shows which ship this search found: 0 to 1 means
        // ship 0, anything else means ship 1. Example: old 0 and new 1 give 0; old 1 and new 1
        // give 1.
        var calcIdx = data.get_first > first ? 0 : 1;

        var rebelDungeon = Cfg.Rebel.GetRebelDugeonData(_rebelInfo.mid);
        var rewards = GLobal.ParseWithMarks(rebelDungeon.ship_reward);
        // With a single reward entry, index 0 is used; the first field of each parsed entry is
        // read as the ship id.
        int rewardShipId = int.Parse(rewards[rewards.Length == 1 ? 0 : calcIdx][0]);

        // If the only ship is still not found, the dialog stays open and nothing is shown.
        if (rewards.Length == 1)
        {
            //功能 出一艘船 得到就关闭，否则继续
            if (_rebelInfo.get_first == 1)
            {
                ShowShipDisplay(rewardShipId, data);
                Close();
            }
        }
        else
        {
            //功能 找到两艘船，都得到才关闭
            if (_rebelInfo.get_first == 1 && _rebelInfo.get_second == 1)
            {
                ShowShipDisplay(rewardShipId, data);
                Close();
            }
            else if (_rebelInfo.get_first == 1)
            {
                // The card of the ship just found pulses, then its display opens and UpdateUI
                // recomputes the price of the next search.
                PlayCardAnimation(1, () =>
                {
                    ShowShipDisplay(rewardShipId, data);
                    UpdateUI();
                });
            }
            else if (_rebelInfo.get_second == 1)
            {
                PlayCardAnimation(2, () =>
                {
                    ShowShipDisplay(rewardShipId, data);
                    UpdateUI();
                });
            }
        }
    }


    /// <summary>
    /// shipIndex 1 maps to ShipNode_2 and 2 maps to ShipNode_3; input stays blocked until the 0.5 s
    /// punch tween completes.
    /// </summary>
    void PlayCardAnimation(int shipIndex, Action onFinish)
    {
        CloseInputEvent();
        Transform t = null;
        switch (shipIndex)
        {
            case 1:
                t = UI["ShipNode_2"].transform;
                break;
            case 2:
                t = UI["ShipNode_3"].transform;
                break;
            default:
                return;
        }
        t.DOPunchScale(new Vector3(0.3f, 0.3f, 0.3f), 0.5f).OnComplete(() =>
        {
            ResumeInputEvent();
            if (onFinish != null)
                onFinish();
        });
    }

    void ShowShipDisplay(int shipId, P_GetRebelReward data)
    {
        // Ship id 0 means the reward is items only, shown as a reward message.
        if (shipId == 0)
        {
            MessageManager.ShowRewards(data.get_items);
        }
        else
        {
            var items = data.get_items;
            // The full ship display, followed by the jump dialog, is used when no items came back
            // or when the single item is a player ship; otherwise OnShowRepeat shows the ship with
            // the first item's count.
            if (items == null || items.Count == 0 || items.Count == 1 && Cfg.Ship.IsPlayerShip(items[0].itemid))
            {
                DialogManager.Show<_D_ShipDisplay>().OnShow(shipId, firstShow: false, callback: () =>
                    {
                        DialogManager.Show<_D_JumpConfirm>().DoGetNewShip(shipId);
                    });
            }
            else
            {
                DialogManager.Show<_D_ShipDisplay>().OnShowRepeat(shipId, items[0].count);
            }
        }
    }

    /// <summary>
    /// Rebuilds the layout from the rebel config; an empty ship reward, or more than two entries,
    /// closes the dialog instead.
    /// </summary>
    void UpdateUI()
    {
        var rebelConfig = Cfg.Rebel.GetRebelDugeonData(_rebelInfo.mid);

        if (string.IsNullOrEmpty(rebelConfig.ship_reward))
        {
            Close();
            return;
        }

        var rewards = GLobal.ParseWithMarks(rebelConfig.ship_reward);
        switch (rewards.Length)
        {
            case 1:
                UI.Get<GameObject>("Main_1").SetActive(true);
                UI.Get<GameObject>("Main_2").SetActive(false);
                shipNodes[0].Show(rewards, 0, _rebelInfo);

                _isFree = true;
                _price = 0;
                break;
            case 2:
                UI.Get<GameObject>("Main_1").SetActive(false);
                UI.Get<GameObject>("Main_2").SetActive(true);
                shipNodes[1].Show(rewards, 0, _rebelInfo);
                shipNodes[2].Show(rewards, 1, _rebelInfo);

                // The search is free only while neither ship has been found; after that the price
                // is the fourth field of the missing ship's entry. Example: get_first 1 and
                // get_second 0 give rewards[1][3].
                _isFree = (_rebelInfo.get_first == 0 && _rebelInfo.get_second == 0);
                if (_isFree)
                {
                    _price = 0;
                    UI.Get<Text>("Text_Desc_2").text = Lang.Get("叛军藏匿了两艘强力战舰，尽力搜寻吧！");
                }
                else
                {
                    UI.Get<Text>("Text_Desc_2").text = Lang.Get("再次搜寻，定能找到！");
                    if (_rebelInfo.get_first == 0)
                        _price = Convert.ToInt32(rewards[0][3]);
                    else if (_rebelInfo.get_second == 0)
                        _price = Convert.ToInt32(rewards[1][3]);
                }
                break;
            default:
                Close();
                return;
        }

        // The price icon and price text are hidden for free searches.
        UI.Get<GameObject>("Icon_ShipSection").SetActive(!_isFree);
        UI.Get<GameObject>("Text_Price").SetActive(!_isFree);
        UI.Get<Text>("Text_Price").text = _price + "";

        if (_isFree)
        {
            _btnMain.GetComponent<Image>().sprite = AssetBundleLoader.Load<Sprite>("Button/btn_31");
            UI.Get<Text>("Text_BtnDesc").text = Lang.Get("免费搜寻");
        }
        else
        {
            _btnMain.GetComponent<Image>().sprite = AssetBundleLoader.Load<Sprite>("Button/btn_17");
            UI.Get<Text>("Text_BtnDesc").text = Lang.Get("搜寻");
        }
    }
}
/// <summary>
/// Server reply to the spy request: the energy and gold that were spent, which are then deducted
/// locally.
/// </summary>
[Serializable]
class P_ReconnaissanceBack
{
    public int energy = 0;
    public int gold = 0;
}

/// <summary>
/// Reconnaissance popup: the player picks a level from the current tech level up to three above it.
/// Energy cost comes from the target's land level, and gold cost from the chosen offset.
/// </summary>
public class _D_Reconnaissance : Dialog, IUpdate
{
    /// <summary>
    /// Indexed by chosen level minus default level, so it holds four entries for offsets 0 to 3.
    /// </summary>
    static int[] CostMoney = { 0, 10, 30, 100, }; //每次侦察时的消耗

    Dictionary<int, int> _costList = new Dictionary<int, int>();

    float _ringRotate;

    Image _imgRing;
    Button _btnRLv;
    Button _btnLLv;
    Button _btnDo;
    Text _txtLv;
    Text _txtLv2;
    Text _txtTitle;
    Text _txtResCost;

    Color _defaultLvColor;

    P_WorldUnitInfo _planet;
    int _defaultLv; //默认的等级
    int _chosenLv; //选择后的等级
    int _costEng; //用的能源数
    int _costMoney; //用的氪晶

    Sequence _doSeq;


    protected override void InitRef()
    {
        _imgRing = UI.Get<Image>("_imgRing");
        _btnRLv = UI.Get<Button>("_btnRLv");
        _btnLLv = UI.Get<Button>("_btnLLv");
        _btnDo = UI.Get<Button>("_btnDo");
        _txtLv = UI.Get<Text>("_txtLv");
        _txtLv2 = UI.Get<Text>("_txtLv2");
        _txtTitle = UI.Get<Text>("_txtTitle");
        _txtResCost = UI.Get<Text>("_txtResCost");

        _defaultLvColor = new Color(0f, 1f, 0.4f, 1f);
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    /// <summary>
    /// Only energy is checked here; gold is checked afterwards through ItemGold in the click
    /// handler.
    /// </summary>
    bool CheckRes()
    {
        if (Uinfo.Instance.Res.GetResNum(ResType.Energy) < _costEng)
        {
            var ok = Alert.Ok(Lang.Get("本次行动所需能源不足，建议指挥官立刻购买。"));
            ok.SetCallback(() =>
            {
                DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Energy);
            });
            return false;
        }
        return true;
    }

    protected override void OnCreate()
    {
        CleanUI();

        // Captured by both closures below; it holds the latest mail of type 171 or 172 received
        // since creation, which the reply handler opens.
        P_Mail lastReceivedMail = null;

        EventCenter.Instance.NewMail.AddListener((mail) =>
        {
            //侦查信 已读和未读
            if (mail.mtype == 171 || mail.mtype == 172)
            {
                lastReceivedMail = mail;
            }
        });

        _btnDo.onClick.AddListener(delegate
        {
            if (CheckRes())
            {
                var costAction = new ItemGold(_costMoney);
                if (costAction.CheckWithFalseHandle())
                {
                    // Sends the planet id and the level offset; on reply, the server-reported
                    // amounts are deducted, not _costEng and _costMoney.
                    Rpc.Send<P_ReconnaissanceBack>(
                        "spyEnemy",
                        Json.ToJsonString(_planet.planet_id, _chosenLv - _defaultLv),
                        call =>
                        {
                            Uinfo.Instance.Res.AddRes(ResType.Energy, -call.energy);
                            Uinfo.Instance.Player.AddGold(-call.gold);
                            CloseWithNoEffect();
                            
                                if (lastReceivedMail != null)
                                {
                                    DialogManager.Show<_D_Top_Email>().OnShow(lastReceivedMail);
                                    // Unread mail is first marked read through Uinfo; the local
                                    // flag and the NewMailRead broadcast follow only inside that
                                    // callback.
                                    if (lastReceivedMail.isread == 0)
                                    {
                                        Uinfo.Instance.Mail.SetRead(lastReceivedMail.mid, () =>
                                        {
                                            lastReceivedMail.isread = 1;
                                            EventCenter.Instance.NewMailRead.Broadcast(lastReceivedMail.mid);
                                        });
                                    }
                                }
                        }
                    );
                }
            }
        });
        _btnLLv.onClick.AddListener(() =>
        {
            SetLv(_chosenLv - 1);
        });
        _btnRLv.onClick.AddListener(() =>
        {
            SetLv(_chosenLv + 1);
        });
    }

    void CleanUI()
    {
        _txtResCost.text = "";
        _txtTitle.text = "";
        _txtLv.text = "";

        _btnDo.gameObject.SetActive(false);
        _btnLLv.gameObject.SetActive(false);
        _btnRLv.gameObject.SetActive(true);
        _txtLv2.gameObject.SetActive(false);

        _costList.Clear();
        // The default level is the current level of tech 10000, read again on every clean.
        _defaultLv = Uinfo.Instance.Tech.GetCurrentTechLv(10000);
        _chosenLv = _defaultLv;
        _costEng = 0;
        _costMoney = 0;
    }

    public void OnShow(P_WorldUnitInfo planet)
    {
        // CleanUI runs again so that a level chosen for a previous planet is dropped.
        CleanUI();

        _planet = planet;

        _txtTitle.text = string.Format(Lang.Get("侦察目标 <Color=#ff9900ff>[{0}] Lv.{1} {2}</Color>")
            , WorldUtils.GetStateName(_planet.state)
            , _planet.land_lv
            , _planet.planet_name
            );

        // SetLv must come after this line because it prints _costEng.
        _costEng = GetEngCost(_planet.land_lv);

        SetLv(_defaultLv);

        _btnDo.gameObject.SetActive(true);
    }

    /// <summary>
    /// Below level 10 the cost is 100 per level; from level 10 on it is 1.2 times the cube,
    /// truncated. Level 9 costs 900, level 10 costs 1200 and level 12 costs 2073.
    /// </summary>
    int GetEngCost(int land_lv)
    {
        if (land_lv < 10)
        {
            return land_lv * 100;
        }

        return (int)(1.2 * Mathf.Pow(land_lv, 3));
    }

    /// <summary>
    /// Out-of-range levels are ignored, so the arrow buttons cannot move outside offsets 0 to 3.
    /// </summary>
    void SetLv(int lv)
    {
        if (lv >= _defaultLv && lv <= _defaultLv + 3)
        {
            _chosenLv = lv;
            _txtLv.text = _chosenLv + "";
            _costMoney = CostMoney[lv - _defaultLv];
            _txtResCost.text = string.Format(Lang.Get("<Color=#66ff66ff>消耗能源 x{0}</Color>   <Color=#ffcc00ff>消耗氪晶 x{1}</Color>"), _costEng, _costMoney);

            // The previous pulse is killed before restarting, so rapid clicks do not leave an
            // older fade or hide running on _txtLv2.
            if (_doSeq != null)
            {
                _doSeq.Kill(false);
                _txtLv2.DOKill(false);
            }
            _txtLv2.text = _txtLv.text;
            _txtLv2.gameObject.SetActive(true);
            _txtLv2.transform.localScale = Vector3.one;
            _txtLv2.color = _defaultLvColor;

            float _doTime = 0.6f;
            // The fade starts inside a callback, so it runs alongside the 0.6 s scale; the copy is
            // hidden once the scale ends.
            _doSeq = DOTween.Sequence()
                .AppendCallback(() =>
                {
                    _txtLv2.DOFade(0, _doTime);
                })
                .Append(_txtLv2.transform.DOScale(2.5f, _doTime))
                .AppendCallback(() =>
                {
                    _txtLv2.gameObject.SetActive(false);
                });

            CheckLvRL();
        }
    }

    /// <summary>
    /// Each arrow is shown only when a step in its direction stays within offsets 0 to 3.
    /// </summary>
    void CheckLvRL()
    {
        if (_chosenLv > _defaultLv)
        {
            _btnLLv.gameObject.SetActive(true);
        }
        else
        {
            _btnLLv.gameObject.SetActive(false);
        }

        if (_chosenLv < _defaultLv + 3)
        {
            _btnRLv.gameObject.SetActive(true);
        }
        else
        {
            _btnRLv.gameObject.SetActive(false);
        }
    }

    public void Update()
    {
        var eulerAngles = _imgRing.transform.localRotation.eulerAngles;
        // Turns the ring clockwise by deltaTime/0.033 degrees per frame, about 30 degrees per
        // second whatever the frame rate.
        _imgRing.transform.localRotation = Quaternion.Euler(0, 0, eulerAngles.z + Time.deltaTime / 0.033f * -1f);

    }
}
