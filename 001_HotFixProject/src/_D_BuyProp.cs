/*
 * A purchase dialog where the player spends an item or gold on one of five actions: building-team
 * time, a base shield, base migration, fleet recall, or fleet speed-up. OnShow selects the item
 * list, title and icon for the given PropType, then InitUI fills up to four slots, and each slot's
 * click is routed through SetButton to a buy method. Building and shield purchases send their own
 * RPCs. Migration, recall and speed-up only report USE or BUY through the callback given to
 * OnShow_2. SetPlanet, SetFleetAction and SetHeedCall must be chained before OnShow, which reads
 * their fields; Close clears the per-show flags.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class _D_BuyProp : Dialog
{
    /// <summary>
    /// Building-team items, paired by position with _buildingTeamDayList; BuyBuildingTeam reads the
    /// day count at the slot index it receives.
    /// </summary>
    private readonly P_Item[] _buildingTeamList = new P_Item[]
    {
        new P_Item(15001, 1),
        new P_Item(15002, 1)
    };

    /// <summary>
    /// Days added per building-team item, used only in the success message; index 0 gives 1 day and
    /// index 1 gives 7.
    /// </summary>
    private readonly int[] _buildingTeamDayList = new int[]
    {
        1,
        7
    };


    private readonly P_Item[] _fleetRecallList = new P_Item[]
    {
        new P_Item(12001,1),
        new P_Item(11005,1),
        new P_Item(11006,1)
    };

    private readonly P_Item[] _fleetTransitionList = new P_Item[]
    {
        new P_Item(12002,1),
        new P_Item(11003,1),
        new P_Item(11004,1)
    };

    /// <summary>
    /// Shield items, paired by position with _protectionHoursList in the same way the building-team
    /// arrays are paired.
    /// </summary>
    private readonly P_Item[] _protectionList = new P_Item[]
    {
        new P_Item(11007,1),
        new P_Item(11008,1)
    };

    private readonly int[] _protectionHoursList = new int[]
    {
        8,
        24
    };

    /// <summary>
    /// Base-migration items. OnShow rewrites the count of the 11000 entry in place, so the value
    /// stays on this shared array between showings until the next BaseMigration show sets it again.
    /// </summary>
    private readonly P_Item[] _baseList = new P_Item[]
    {
        new P_Item(11000,1),
        new P_Item(11001,1),
        new P_Item(11002,1),
    };

    /// <summary>
    /// Used instead of _baseList when the bag holds item 12004, which is placed first; at four
    /// entries it is the longest list and fills every slot.
    /// </summary>
    private readonly P_Item[] _baseListAdv = new P_Item[]
    {
        new P_Item(12004,1),
        new P_Item(11000,1),
        new P_Item(11001,1),
        new P_Item(11002,1),
    };

    private Text _titleText;
    private Text _nameText;
    private Text _timeText; 
    private Text _tipText1;
    private Text _tipText2;
    private Image _buildIcon;

    private Image _fleetCallback;     //召回
    private Image _fleetWarp;         //迁跃
    private Image _planetDefense;     //行星防御
    private Image _baseWarp;          // 基地迁移
    private Image _AF;                 //激活防盾

    private P_Item[] _itemDataList;

    /// <summary>
    /// Number of slot widgets built in InitRef; no item list may be longer, because RefreshUI and
    /// InitUI index _itemList directly.
    /// </summary>
    private static int ITEM_COUNT = 4;
    private int _gold = 0;
    private string _day;
    private PropType _type;
    private Action _callback;
    /// <summary>
    /// Set by OnShow_2 and invoked by DoCallback2 with the item, USE or BUY, and the gold cost (-1
    /// for USE). Close does not clear it.
    /// </summary>
    private Action<P_Item, SelectUseItem, int> _callback2;

    private int _tipIndex;

    /// <summary>
    /// Design-time slot positions captured in InitRef; SetTipShow shifts slots relative to these
    /// and later restores them.
    /// </summary>
    private Vector3[] _itemLocalPosition;

    private Transform _listFrame;
    private GetResourcesItem[] _itemList;
    private Transform _tip_underattack;

    private int _needAF = 0; //AF == Activate Field 

    /// <summary>
    /// Set by SetHeedCall and cleared by Close. While true, base migration costs one 11000 item
    /// even when hostile fleets exist.
    /// </summary>
    private bool _baseWarp_HeedCall = false;
    /// <summary>
    /// Destination planet id from SetPlanet; OnShow turns it into the area name plus coordinate
    /// string shown for BaseMigration.
    /// </summary>
    private int _baseNewPos = 0;

    /// <summary>
    /// Fleet action from SetFleetAction. SetActionReachTime dereferences it, so it must be set
    /// before a FleetRecall or FleetTransition show.
    /// </summary>
    private P_FleetAction_common _fleetAction = null;

    /// <summary>
    /// Becomes true when a refresh reply arrives. After that, countdowns resting at zero send no
    /// more requests until Close resets it; before the reply, each zero tick can send again.
    /// </summary>
    private bool _onFresh;

    /// <summary>
    /// Resolves widgets by name, then wraps the objects "_itemList0" to "_itemList3" as
    /// GetResourcesItem slots and records each slot's starting local position.
    /// </summary>
    protected override void InitRef()
    {
        _titleText = UI.Get<Text>("_titleText");
        _nameText = UI.Get<Text>("_nameText");
        _timeText = UI.Get<Text>("_timeText");
        _tipText1 = UI.Get<Text>("_tipText1");
        _tipText2 = UI.Get<Text>("_tipText2");
        _buildIcon = UI.Get<Image>("_buildIcon");

        _fleetCallback = UI.Get<Image>("_fleetCallback");
        _fleetWarp = UI.Get<Image>("_fleetWarp");
        _planetDefense = UI.Get<Image>("_planetDefense");
        _baseWarp = UI.Get<Image>("_baseWarp");
        _AF = UI.Get<Image>("_AF");
        _tip_underattack = UI.Get<Transform>("Tip_underattak");

        _itemList = new GetResourcesItem[ITEM_COUNT];
        _itemLocalPosition = new Vector3[ITEM_COUNT];

        for (int i = 0; i < ITEM_COUNT; i++)
        {
            _itemList[i] = new GetResourcesItem();
            _itemList[i].InitUI( UI.Get<ObjectGroup>("_itemList" + i));
            _itemLocalPosition[i] = _itemList[i].gameObject.transform.localPosition;
        }
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        // The tip states a cost of 5, which matches the count OnShow assigns to item 11000 when
        // hostile fleets are present.
        _tipText1.text = _tipText2.text = string.Format(Lang.Get("基地被攻击期间迁移消耗{0}枚低级迁城令"), 5);
        InitListener();
    }

    private void InitListener()
    {
        TimeManager.Instance.TimePassSecond += OnTimePass;
    }

    /// <summary>
    /// Runs once per server second but only while the dialog is showing. The fleet types are absent
    /// here because Update drives their countdown through _updateTime.
    /// </summary>
    private void OnTimePass(long curTime)
    {
        if (!IsShowing )
        {
            return;
        }

        switch (_type)
        {
            case PropType.Building:
                UpdateBuildingProgress();
                break;
            case PropType.Protection:
                UpdateBaseProtectProgress();
                break;          
        }
    }

    /// <summary>
    /// Migration, recall and speed-up must open through this method, because DoCallback2 invokes
    /// _callback2 without a null check.
    /// </summary>
    public void OnShow_2(PropType type   , Action<P_Item , SelectUseItem,int> callback = null )
    {
        _callback2 = callback;
        this.OnShow(type);
    }

    /// <summary>
    /// Returns this so the call can be chained before OnShow.
    /// </summary>
    public _D_BuyProp SetPlanet(int _planetId)
    {
        _baseNewPos = _planetId;
        return this;
    }

    public _D_BuyProp SetFleetAction(P_FleetAction_common _action)
    {
        _fleetAction = _action;
        return this;
    }

    /// <summary>
    /// Hides every slot and type icon, blanks the texts with a space, and turns off the fleet
    /// countdown; OnShow then re-enables only what the chosen type needs.
    /// </summary>
    private void CleanUI()
    {
        for (int i = 0; i < _itemList.Length; i++)
        {
            _itemList[i].gameObject.SetActive(false);
        }
        _buildIcon.gameObject.SetActive(false);
        _fleetCallback.gameObject.SetActive(false);
        _fleetWarp.gameObject.SetActive(false);
        _planetDefense.gameObject.SetActive(false);
        _baseWarp.gameObject.SetActive(false);
        _AF.gameObject.SetActive(false);
        _titleText.text = " ";
        _nameText.text = " ";
        _timeText.text = " ";
        _updateTime = false;
    }

    /// <summary>
    /// Places the tip 90 units below slot index-1 (index 0 clamps to slot 0). When shown, it moves
    /// slots from index onward down 40 units; when hidden, it returns all slots to their stored
    /// positions. Example: with _baseListAdv, item 11000 sits at data index 1, so SetTipShow(true,
    /// 2) puts the tip under slot 1 and lowers slots 2 and 3.
    /// </summary>
    private void SetTipShow( bool _show , int index )
    {
        _tip_underattack.gameObject.SetActive(_show);
        _tip_underattack.localPosition = _itemLocalPosition[Mathf.Max(0, index - 1)] + new Vector3(0,-90,0);
        Vector3 _offset = new Vector3(0,-40,0);

        if (_show == true)
        {
            for (int i = index; i < _itemList.Length; i++)
            {
                _itemList[i].gameObject.transform.localPosition = _itemLocalPosition[i] + _offset;
            }
        }else
        {
            for (int i = 0; i < _itemList.Length; i++)
            {
                _itemList[i].gameObject.transform.localPosition = _itemLocalPosition[i];
            }
        }
    } 

    public void OnShow(PropType type, Action callback = null)
    {        
        // Slot positions are restored first, so a tip offset from a previous migration show does
        // not carry over into this one.
        SetTipShow(false,0);
        _type = type;
        _callback = callback;  
        CleanUI();

        switch (_type)
        {
            case PropType.Building:  //建造队
                _itemDataList = _buildingTeamList;
                _titleText.text = Lang.Get("商用建造队列");
                _nameText.text = Lang.Get("购买商用建造队列");
                _buildIcon.gameObject.SetActive(true);
                break;
            case PropType.BaseMigration://基地迁移                
                _itemDataList = _baseList;
                if (Uinfo.Instance.Bag.GetItemCount(12004) > 0)//基地迁移道具
                {
                    _itemDataList = _baseListAdv;
                }

                // Only the first 11000 entry is adjusted. With no hostile fleets it costs 1; with
                // hostile fleets it costs 5 and shows the tip, unless SetHeedCall was used, in
                // which case it costs 1.
                for (int i = 0; i < _itemDataList.Length; i++)
                {
                    if (_itemDataList[i].id == 11000 )
                    {
                        int _weldedFleetsCount = WorldFleetInfo.Inst.GetHostileFleesInfo().Count;
                        if (_weldedFleetsCount == 0)
                        {
                            _itemDataList[i].count = 1;
                        }
                        else if(!_baseWarp_HeedCall)
                        {
                            _itemDataList[i].count = 5;
                            SetTipShow(true,i+1);
                        }else
                        {
                            _itemDataList[i].count = 1;
                        }
                        break;
                    }
                }

                _baseWarp.gameObject.SetActive(true);
                _titleText.text = Lang.Get("迁移基地");
                _nameText.text = Cfg.CastleName.GetAreaName(WorldPositionCul.GetAreaIndex(_baseNewPos)) + WorldPositionCul.PlanetId_to_WorldPos_String(_baseNewPos);
                break;
            case PropType.FleetRecall://召回
                _itemDataList = _fleetRecallList;
                _fleetCallback.gameObject.SetActive(true);
                _titleText.text = Lang.Get("召回舰队");
                SetActionReachTime();   
                break;
            case PropType.FleetTransition://迁跃
                _itemDataList = _fleetTransitionList;
                _titleText.text = Lang.Get("航行加速");
                _fleetWarp.gameObject.SetActive(true);
                SetActionReachTime();
                break;
            case PropType.Protection://保护罩              
                _itemDataList = _protectionList;
                _titleText.text = Lang.Get("激活护盾");
                _planetDefense.gameObject.SetActive(true);
                // Asks the server for the current shield end time. SetBaseProTime below runs at
                // once with the cached value, and the reply's value shows on the next second tick.
                Rpc.SendWithTouchBlocking<int>("getCastleProtectTs", null, (int data) => {
                    _onFresh = true;
                    Uinfo.Instance.Player.Info.protect_ts = data;
                });
                SetBaseProTime();
                break;
        }

        if (!_timeText.IsActive())
        {
            _timeText.gameObject.SetActive(true);
        }
        InitUI();
    }

    /// <summary>
    /// Re-initialises the slot at each data index after a purchase so that held counts update. It
    /// does not repeat InitUI's filtering or listener setup.
    /// </summary>
    private void RefreshUI()
    {
        for (int i = 0; i < _itemDataList.Length; i++)
        {
            SetItemInfo(_itemDataList[i], _itemList[i]);
        }        
    }

    /// <summary>
    /// Ids 13 and 18001 are initialised with 0 and an empty string as the last two arguments; every
    /// other id gets -1 and null.
    /// </summary>
    private void SetItemInfo(P_Item itemInfo,  GetResourcesItem item)
    {
        if (itemInfo.id == 13)//氪晶
        {
            item.Init(itemInfo.id, itemInfo.count, 0, "");
        }
        else if (itemInfo.id == 18001)//诺克萨斯币
        {
            item.Init(itemInfo.id, itemInfo.count, 0, "");
        }
        else
        {
            item.Init(itemInfo.id, itemInfo.count, -1, null);
        }
    }

    /// <summary>
    /// Returns false only for an item that the config marks as privileged and that the bag does not
    /// hold. Every other item is offered, either to use or to buy.
    /// </summary>
    private bool CheckFreeItem(int itemId )
    {
        long _itemCount = Uinfo.Instance.Bag.GetItemCount(itemId);
        if (_itemCount <= 0 && Cfg.Item.CheckPrivilege(itemId))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Packs the offered items into consecutive slots, so a skipped item leaves no gap. Each
    /// listener captures its own copy of the slot index and item, because the shared counter keeps
    /// changing.
    /// </summary>
    private void InitUI()
    {
        int index = 0;
        for (int i = 0; i < _itemDataList.Length; i++)
        {
            if (CheckFreeItem(_itemDataList[i].id))
            {
                SetItemInfo(_itemDataList[i], _itemList[index]);
                _itemList[index].gameObject.SetActive(true);
                int _index = index;
                P_Item itemInfo = _itemDataList[i];
                _itemList[_index]._btn.onClick.SetListener(() => SetButton(_index, itemInfo));
                index++;
            }
        }
    }

    /// <summary>
    /// Building and shield purchases receive the slot index, which selects their day or hour count;
    /// the other types need only the item.
    /// </summary>
    private void SetButton(int index, P_Item itemInfo)
    {
        Game.Instance.AudioManager.PlaySound(AudioType.SOUND, 9);
        switch (_type)
        {
            case PropType.Building:  //建造队
                BuyBuildingTeam(index, itemInfo.id);
                break;
            case PropType.Protection://保护罩
                BuyProtection(index, itemInfo.id);
                break;
            case PropType.BaseMigration://基地迁移
                BuyBaseMigration(itemInfo);
                break;
            case PropType.FleetRecall://召回
                BuyFleetCallback(itemInfo);
                break;
            case PropType.FleetTransition://迁跃
                BuyFleetWarp(itemInfo);
                break;
        }
    }

    /// <summary>
    /// Pauses running tweens on the countdown, then scales it to 1.5 over 0.2 s and back to 1 over
    /// 0.3 s to highlight the added time.
    /// </summary>
    private void DoEffectAddNum()
    {
        _timeText.transform.DOPause();
        _timeText.transform.DOScale(new Vector3(1.5f, 1.5f, 0), 0.2f).OnComplete(() => { _timeText.transform.DOScale(new Vector3(1, 1, 0), 0.3f); });
    }

    /// <summary>
    /// The remaining time is the team end timestamp minus server time, clamped at 0. At zero, and
    /// before any refresh reply, it asks BuildingTeam to refresh. The local starts null on each
    /// call, so a new delegate is built every time.
    /// </summary>
    private void UpdateBuildingProgress()
    {
        global::System.Action OnRefresh0 = null;
        long _endTime = Uinfo.Instance.BuildingTeam.build_team_ts - TimeManager.ServerTimestamp;
        _endTime = (long)Mathf.Max(0, _endTime);
        _timeText.text = GLobal.TimeFormat(_endTime);

        if (_endTime == 0 && !_onFresh)
        {
            Uinfo.Instance.BuildingTeam.Refresh(OnRefresh0 ?? (OnRefresh0 = () =>
            {
                _onFresh = true;
            }));
        }

    }

    /// <summary>
    /// Same countdown as the building team, applied to protect_ts; at zero it re-fetches the shield
    /// end time and stores the reply in the player info.
    /// </summary>
    private void UpdateBaseProtectProgress()
    {
        global::System.Action<int> OnRefresh0 = null;
        long _endTime = Uinfo.Instance.Player.Info.protect_ts - TimeManager.ServerTimestamp;
        _endTime = (long)Mathf.Max(0, _endTime);
        _timeText.text = GLobal.TimeFormat(_endTime);
        if (_endTime == 0 && !_onFresh)
        {
            Rpc.SendWithTouchBlocking<int>("getCastleProtectTs", null, OnRefresh0 ?? (OnRefresh0 = (int data) =>
            {
                _onFresh = true;
                Uinfo.Instance.Player.Info.protect_ts = data;
            }));
        }

    }


    /// <summary>
    /// When true, Update rewrites the countdown from _timeTs. It is set by SetActionReachTime and
    /// cleared by CleanUI.
    /// </summary>
    bool _updateTime = false;
    private long _timeTs;

    /// <summary>
    /// Looks up the units at the fleet's destination. If any are returned, the first one is used to
    /// build the action name shown in _nameText; the name fills in asynchronously, while the
    /// countdown is set at once.
    /// </summary>
    private void SetActionReachTime()
    {
        WorldNetwork.Inst.getLocalMapByPos(WorldPositionCul.WorldPosToPlanetId(_fleetAction.GetEndPos().ToFloat()), false, (List<P_WorldUnitInfo> A1, Action A2) =>
        {
            if (A1.Count > 0)
            {
                _nameText.text = WorldFleetInfo.Inst.GetActionName(_fleetAction, A1[0]);
            }
        });

        long _endTime = _fleetAction.GetEndTs() - TimeManager.ServerTimestamp;
        _endTime = (long)Mathf.Max(0, _endTime);
        _timeText.text = GLobal.TimeFormat(_endTime);
        _updateTime = true;
        // Stored so Update can recompute the remaining time without reading _fleetAction again.
        _timeTs = _fleetAction.GetEndTs();
    }

    /// <summary>
    /// One-shot shield countdown; later seconds are handled by UpdateBaseProtectProgress.
    /// </summary>
    private void SetBaseProTime()
    {
        long _endTime = Uinfo.Instance.Player.Info.protect_ts - TimeManager.ServerTimestamp;
        _endTime = (long)Mathf.Max(0, _endTime);
        _timeText.text = GLobal.TimeFormat(_endTime);
    }

    /// <summary>
    /// If the bag holds enough, it reports USE with gold -1 and closes. Otherwise it reports BUY
    /// for the shortfall: needing 5 while holding 2 gives 3 items at 3 times the unit price. The
    /// opcode keys the confirm-prompt setting. With that setting off, it checks gold directly; with
    /// it on, an alert asks first and saves the player's choice. The dialog stays open whenever a
    /// gold check fails.
    /// </summary>
    private void DoCallback2(P_Item itemInfo, int opcode )
    { 
        SelectUseItem _selectType;
        long _itemCount = Uinfo.Instance.Bag.GetItemCount(itemInfo.id);
        if (_itemCount >= itemInfo.count)
        {
             _selectType = SelectUseItem.USE;
            _callback2(itemInfo, _selectType , -1);
            Close();
        }
        else
        {
            _selectType = SelectUseItem.BUY;
            int _needItem = (int)(itemInfo.count - _itemCount);
            int _needGold = Cfg.ShopItem.GetItemGoldPrice(itemInfo.id) * _needItem;

            bool _prompt = Uinfo.Instance.Prompt.GetValue(opcode);
            if (!_prompt)
            {
                ItemGold gold = new ItemGold(_needGold);
                if (gold.CheckWithFalseHandle())
                {
                    _callback2(itemInfo, _selectType , _needGold);
                    Close();
                }
            }
            else//确定花费氪晶
            {
                // Passes both the cost and the current prompt setting to the alert; the yes
                // handler saves the alert's setPrompt back under the same opcode.
                _AlertYesNoWithPrompt _alert = _AlertWithPrompt.YesNo(string.Format(Lang.Get("确定花费{0}氪晶购买{1}×{2}吗？"), _needGold, Cfg.Item.GetItemName(itemInfo.id), _needItem), _needGold, _prompt);
                _alert.SetYesCallbackWithPrompt(() =>
                {
                    _alert.Close();
                    Uinfo.Instance.Prompt.SetPrompt(opcode, _alert.setPrompt);
                    ItemGold gold = new ItemGold(_needGold);
                    if (gold.CheckWithFalseHandle())
                    {
                        ItemGold _gold = new ItemGold(_needGold);
                        if (_gold.CheckWithFalseHandle())
                        {
                            _callback2(itemInfo, _selectType , _needGold);
                            Close();
                        }
                    }
                });
            }
        }
    }

    
    /// <summary>
    /// 基地迁移
    /// </summary>
    /// <param name="itemInfo"></param>
    private void BuyBaseMigration(P_Item itemInfo)
    {
        // 25 is this action's key in Uinfo.Prompt, as read and written by DoCallback2.
        DoCallback2(itemInfo, 25);
    }

    /// <summary>
    /// 召回
    /// </summary>
    /// <param name="itemInfo"></param>
    private void BuyFleetCallback(P_Item itemInfo)
    {
        DoCallback2(itemInfo, 4);
    }

    /// <summary>
    /// 迁跃
    /// </summary>
    /// <param name="itemInfo"></param>
   
    private void BuyFleetWarp(P_Item itemInfo)
    {
        DoCallback2(itemInfo, 5);
    }

    /// <summary>
    /// 购买道具用于加速建造队
    /// </summary>
    /// <param name="index">序号 0:1天  1：7天</param>
    /// <param name="itemId">道具ID</param>
    private void BuyBuildingTeam(int index, int itemId)
    {
        // With a held item, it calls useBuildingTeamItem for one unit and, on reply, removes one
        // from the bag. Without one, it pays gold through addBuildingTeamTsByGold, after a confirm
        // alert if prompt setting 9 is on. Both replies store the new end time, refresh the team,
        // broadcast, animate, play sound 26 and run _callback; only the item path also calls
        // RefreshUI.
        global::System.Action<P_BuyUse_ConstructionTeam> OnRefresh0 = null;
        global::System.Action<P_BuyUse_ConstructionTeam> OnAddBuildingTeamTsByGold0 = null;

        long _itemCount = Uinfo.Instance.Bag.GetItemCount(itemId);
        int _addDay = _buildingTeamDayList[index];
        // A local that hides the field of the same name; it holds one unit's gold price, which is
        // checked before the RPC.
        int _gold = Cfg.ShopItem.GetItemGoldPrice(itemId);

        if (_itemCount > 0)
        {
            string method = "useBuildingTeamItem";
            string args = Json.ToJsonString(new object[] { itemId, 1 });
            Rpc.SendWithTouchBlocking<P_BuyUse_ConstructionTeam>(method, args, OnRefresh0 ?? (OnRefresh0 = (data) =>
            {
                Uinfo.Instance.AddItem(itemId, -1, false);
                Uinfo.Instance.BuildingTeam.build_team_ts = data.team_end_ts;
                Uinfo.Instance.BuildingTeam.OnRefresh(data.building_team);
                EventCenter.Instance.BuyUseConstructTeam.Broadcast();

                MessageManager.Show(Lang.Get("增加{0}天商用建造队时间"), _addDay);
                RefreshUI();
                DoEffectAddNum();
                Game.Instance.AudioManager.PlaySound(AudioType.SOUND, 26);
                if (_callback != null)
                {
                    _callback();
                }
            }));
        }
        else
        {
            if (!Uinfo.Instance.Prompt.GetValue(9))
            {
                ItemGold gold = new ItemGold(_gold);
                if (gold.CheckWithFalseHandle())
                {
                    string method = "addBuildingTeamTsByGold";
                    string args = Json.ToJsonString(new object[] { itemId, 1 });
                    Rpc.SendWithTouchBlocking<P_BuyUse_ConstructionTeam>(method, args, OnAddBuildingTeamTsByGold0 ?? (OnAddBuildingTeamTsByGold0 = (data) =>
                    {
                        // Gold is reduced by the count in the first entry of the server-reported
                        // cost, not by the locally configured price.
                        P_Item[] costItem = GlobalUtils.ParseItem(data.cost_items);
                        Uinfo.Instance.Player.AddGold(-costItem[0].count);

                        MessageManager.Show(Lang.Get("增加{0}天商用建造队时间"), _addDay);
                        Uinfo.Instance.BuildingTeam.build_team_ts = data.team_end_ts;
                        Uinfo.Instance.BuildingTeam.OnRefresh(data.building_team);
                        EventCenter.Instance.BuyUseConstructTeam.Broadcast();
                        DoEffectAddNum();
                        Game.Instance.AudioManager.PlaySound(AudioType.SOUND, 26);
                        if (_callback != null)
                        {
                            _callback();
                        }
                    }));
                }
            }
            else
            {
                int _opcode = 9;
                bool _prompt = Uinfo.Instance.Prompt.GetValue(_opcode);
                _AlertYesNoWithPrompt _alert = _AlertWithPrompt.YesNo(string.Format(Lang.Get("确定花费{0}氪晶购买{1}×1吗？"),_gold, Cfg.Item.GetItemName(itemId)), _gold, _prompt);
                _alert.SetYesCallbackWithPrompt(() =>
                {
                    // The prompt choice is saved before the gold check, and the alert closes
                    // whether or not the check passes.
                    Uinfo.Instance.Prompt.SetPrompt(_opcode, _alert.setPrompt);
                    ItemGold gold = new ItemGold(_gold);
                    if (gold.CheckWithFalseHandle())
                    {
                        _alert.Close();
                        string method = "addBuildingTeamTsByGold";
                        string args = Json.ToJsonString(new object[] { itemId, 1 });
                        Rpc.SendWithTouchBlocking<P_BuyUse_ConstructionTeam>(method, args, OnAddBuildingTeamTsByGold0 ?? (OnAddBuildingTeamTsByGold0 = (data) =>
                        {
                            P_Item[] costItem = GlobalUtils.ParseItem(data.cost_items);
                            Uinfo.Instance.Player.AddGold(-costItem[0].count);

                            MessageManager.Show(Lang.Get("增加{0}天商用建造队时间"), _addDay);
                            Uinfo.Instance.BuildingTeam.build_team_ts = data.team_end_ts;
                            Uinfo.Instance.BuildingTeam.OnRefresh(data.building_team);
                            EventCenter.Instance.BuyUseConstructTeam.Broadcast();
                            DoEffectAddNum();
                            Game.Instance.AudioManager.PlaySound(AudioType.SOUND, 26);
                            if (_callback != null)
                            {
                                _callback();
                            }
                        }));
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
    /// 购买道具用于加速行星保护罩
    /// </summary>
    /// <param name="index">序号 0:8小时  1：24小时</param>
    /// <param name="itemId">道具ID</param>
    private void BuyProtection(int index, int itemId)
    {
        // With a held item, it calls doLockCastleByItem for one unit; without one, it calls
        // doLockCastleByGold, after a confirm alert if prompt setting 7 is on. Every reply stores
        // the new protect_ts, subtracts the first cost entry's count from gold, refreshes the
        // slots, animates and runs _callback. The item reply also removes one item from the bag.
        global::System.Action<P_LockCastItem> OnAddBuildingTeamTsByGold0 = null;
        global::System.Action<P_LockCastItem> OnRefresh0 = null;
        // Index 0 gives 8 hours and index 1 gives 24; the value is used only in the success
        // message.
        int _addHour = _protectionHoursList[index];
        long _itemCount = Uinfo.Instance.Bag.GetItemCount(itemId);
        int _gold = Cfg.ShopItem.GetItemGoldPrice(itemId);

        if (_itemCount > 0)
        {
            string method = "doLockCastleByItem";
            string args = Json.ToJsonString(new object[] { itemId, 1 });
            Rpc.SendWithTouchBlocking<P_LockCastItem>(method, args, OnRefresh0 ?? (OnRefresh0 = (data) =>
            {
                P_Item[] costItem = GlobalUtils.ParseItem(data.cost_items);
                Uinfo.Instance.Player.AddGold(-costItem[0].count);

                Uinfo.Instance.Player.Info.protect_ts = data.protect_ts;
                Uinfo.Instance.AddItem(itemId, -1, false);
                MessageManager.Show(string.Format(Lang.Get("增加{0}小时基地保护"), _addHour));
                RefreshUI();
                DoEffectAddNum();
                if (_callback != null)
                {
                    _callback();
                }
            }));
        }
        else
        {
            if (!Uinfo.Instance.Prompt.GetValue(7))
            {
                ItemGold gold = new ItemGold(_gold);
                if (gold.CheckWithFalseHandle())
                {
                    string method = "doLockCastleByGold";
                    // The gold RPC sends only the item id, while the item RPC above also sends a
                    // quantity of 1.
                    string args = Json.ToJsonString(new object[] { itemId });
                    Rpc.SendWithTouchBlocking<P_LockCastItem>(method, args, OnAddBuildingTeamTsByGold0 ?? (OnAddBuildingTeamTsByGold0 = (data) =>
                    {
                        Uinfo.Instance.Player.Info.protect_ts = data.protect_ts;

                        P_Item[] costItem = GlobalUtils.ParseItem(data.cost_items);
                        Uinfo.Instance.Player.AddGold(-costItem[0].count);

                        MessageManager.Show(string.Format(Lang.Get("增加{0}小时基地保护"), _addHour));
                        RefreshUI();
                        DoEffectAddNum();
                        if (_callback != null)
                        {
                            _callback();
                        }
                    }));
                }

            }
            else
            {
                int _opcode = 7;
                bool _prompt = Uinfo.Instance.Prompt.GetValue(_opcode);

                _AlertYesNoWithPrompt _alert = _AlertWithPrompt.YesNo(string.Format(Lang.Get("确定花费{0}氪晶购买{1}×1吗？"), _gold, Cfg.Item.GetItemName(itemId)), _gold, _prompt);
                _alert.SetYesCallbackWithPrompt(() =>
                {
                    Uinfo.Instance.Prompt.SetPrompt(_opcode, _alert.setPrompt);
                    ItemGold gold = new ItemGold( _gold);
                    if (gold.CheckWithFalseHandle())
                    {
                        _alert.Close();
                        string method = "doLockCastleByGold";
                        string args = Json.ToJsonString(new object[] { itemId });
                        Rpc.SendWithTouchBlocking<P_LockCastItem>(method, args, OnAddBuildingTeamTsByGold0 ?? (OnAddBuildingTeamTsByGold0 = (data) =>
                        {
                            Uinfo.Instance.Player.Info.protect_ts = data.protect_ts;

                            P_Item[] costItem = GlobalUtils.ParseItem(data.cost_items);
                            Uinfo.Instance.Player.AddGold(-costItem[0].count);

                            MessageManager.Show(string.Format(Lang.Get("增加{0}小时基地保护"), _addHour));
                            RefreshUI();
                            DoEffectAddNum();
                            if (_callback != null)
                            {
                                _callback();
                            }
                        }));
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
    /// Resets the per-show state, so the next OnShow sends fresh refresh requests and recomputes
    /// the migration cost; _callback2, _fleetAction and _baseNewPos are kept.
    /// </summary>
    public override void Close()
    {
        base.Close();
        _callback = null;
        _onFresh = false;
        _baseWarp_HeedCall = false;
    }

    /// <summary>
    /// Recomputes the fleet countdown from _timeTs, clamped at zero, whenever _updateTime is set.
    /// </summary>
    private void Update()
    {
        if (_updateTime)
        {
            long t = _timeTs - TimeManager.ServerTimestamp;
            t = (long)Mathf.Max(0, t);
            _timeText.text = GLobal.TimeFormat(t);
        }
    }

    /// <summary>
    /// Must be chained before OnShow, which reads the flag when it sets the migration cost.
    /// </summary>
    public _D_BuyProp SetHeedCall()
    {
        _baseWarp_HeedCall = true;
        return this;
    }
}

/// <summary>
/// Reply of the two castle-lock RPCs: cost_items is parsed by GlobalUtils.ParseItem, and protect_ts
/// is the new shield end timestamp.
/// </summary>
public class P_LockCastItem
{
    public string cost_items;
    public long protect_ts;
}


/// <summary>
/// List item subclass whose OnCreate override does nothing.
/// </summary>
internal class TipItem : ListItem
{
    private Text _text;
    public override void OnCreate()
    {
    }
}
