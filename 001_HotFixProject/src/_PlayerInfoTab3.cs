/*
 * Drives a tab that lists buildings under construction or ready to build. Above the list it shows
 * a banner for the hired build team and the auto-build controls. Awake finds the widgets, OnCreate
 * creates the list view and subscribes the button, time and EventCenter handlers, and OnShow
 * redraws the team banner and rebuilds the list. Construction start and finish rebuild the whole
 * list, while second ticks update the hire countdown and request a team refresh once it hits zero.
 * Each list item gets construct, speed-up and free speed-up handlers bound to its building
 * position.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _PlayerInfoTab3 : TabViewBase
{
    /// <summary>
    /// Gold cost of buying the auto-build feature in OnClickStartAutoBtn; also shown in the
    /// confirmation text.
    /// </summary>
    public const int _price = 100;

    Button _hireBtn;
    Button _addBtn;
    Text _leftTimeText;

    Button _startAutoBtn;
    Button _resumeAutoBtn;
    Button _cancelAutoBtn;
    Text _autoText;

    GameObject _freePage;

    /// <summary>
    /// Copy of AutoBuildingTeam.IsOpen() taken in UpdateAutoBuildingInfo; resume and cancel clicks
    /// check it so each sends only the request that matches the current state.
    /// </summary>
    bool _auto = false;
    /// <summary>
    /// UpdateProgress requests a team refresh only while this is false. The refresh callback sets
    /// it to true, and buying or using team time resets it to false so a later expiry can refresh
    /// again.
    /// </summary>
    bool _onFresh = false;

    ListView _listView;

    public override void Awake()
    {
        base.Awake();

        // The hire button and the countdown/add pair are always shown as opposites by
        // UpdateHireBuildingUI.
        _hireBtn = transform.Find<Button>("Banner/HireBuild/Busy/Btn_hire", true);
        _addBtn = transform.Find<Button>("Banner/HireBuild/Free/Btn_add", true);
        _leftTimeText = transform.Find<Text>("Banner/HireBuild/Free/Text_lefttime", true);

        _startAutoBtn = transform.Find<Button>("Banner/AutoBuild/Busy/Btn_start", true);
        _resumeAutoBtn = transform.Find<Button>("Banner/AutoBuild/Free/Btn_resume", true);
        _cancelAutoBtn = transform.Find<Button>("Banner/AutoBuild/Free/Btn_cancel", true);
        _autoText = transform.Find<Text>("Banner/AutoBuild/Free/Text_auto", true);

        // Shown by ShowListPanel only when the rebuilt list has no items.
        _freePage = transform.Find("Free_page").gameObject;
    }
    public override void OnCreate()
    {
        // The list view must exist before InitListener, because the harvest and time-update
        // callbacks read _listView._listItems.
        _listView = ListView.Create<_ConstructingListItem>(transform.Find<Transform>("ScrollView", true));
        InitListener();
    }

    public override void OnShow()
    {
        InitUI();
    }

    public override void OnClose()
    {
    }

    void InitListener()
    {
        _hireBtn.onClick.AddListener(OnClickHireBtn);

        _startAutoBtn.onClick.AddListener(OnClickStartAutoBtn);
        _cancelAutoBtn.onClick.AddListener(OnClickStopAutoBtn);
        _resumeAutoBtn.onClick.AddListener(OnClickResumeAutoBtn);
        _addBtn.onClick.AddListener(OnClickAddBtn);

        // Each second tick reaches UpdateProgress through OnTimePass, which rewrites the remaining
        // hire time.
        TimeManager.Instance.TimePassSecond += OnTimePass;

        EventCenter.Instance.UpdateAutoBuilding.AddListener(UpdateAutoBuildingInfo);

        // Start and finish both change which buildings are busy, so the whole list is rebuilt
        // rather than one item patched.
        EventCenter.Instance.ConstructingFinish.AddListener(data =>
        {
            this.ShowListPanel();
        });
        EventCenter.Instance.ConstructingStart.AddListener(data =>
        {
            this.ShowListPanel();
        });
        EventCenter.Instance.ConstructingTimeUpdate.AddListener(data =>
        {
            // Time updates go only to the item for that building position, looked up by
            // FindItemByPos, without rebuilding the list.
            FindItemByPos(data.building_pos).OnEventConstructingTimeUpdate(data);
        });

        EventCenter.Instance.Harvest.AddListener((type, data) =>
        {
            // Only a Tech harvest whose tech type is 5000 acts here. For it, every listed item
            // whose position is still constructing has its speed-up button reset from the team's
            // current info.
            if (type == ProduceType.Tech && Cfg.Tech.GetTechType(data.pid) == 5000)
            {
                var items = _listView._listItems;
                for (int i = 0; i < items.Count; i++)
                {
                    var item = (_ConstructingListItem)items[i];
                    int pos = item.GetBuildingPos();
                    if (Uinfo.Instance.BuildingTeam.IsConstructing(pos))
                    {
                        item.SetSpeedUpBtn(Uinfo.Instance.BuildingTeam.GetInfo(pos));
                    }
                }
            }
        });
    }

    /// <summary>
    /// Linear scan of the current list items by building position; returns null when no item
    /// matches.
    /// </summary>
    _ConstructingListItem FindItemByPos(int building_pos)
    {
        var items = _listView._listItems;
        for (int i = 0; i < items.Count; i++)
        {
            var item = (_ConstructingListItem)items[i];
            if (item.GetBuildingPos() == building_pos)
            {
                return item;
            }
        }
        return null;
    }

    void InitUI()
    {
        UpdateHireBuildingUI();

        // Auto-build data is refreshed before the list rebuild; the auto-build banner itself is
        // drawn by UpdateAutoBuildingInfo, which listens to the UpdateAutoBuilding event.
        Uinfo.Instance.AutoBuildingTeam.Refresh();
        ShowListPanel();
    }

    void OnClickHireBtn()
    {
        DialogManager.Show<_D_BuyProp>().OnShow(PropType.Building);
    }

    void OnClickStartAutoBtn()
    {
        // With no auto-build uses left, the feature must first be bought for _price gold;
        // otherwise the start request goes out directly.
        if (Uinfo.Instance.AutoBuildingTeam.GetLeftCount() < 1)
        {
            // Prompt flag 10 picks the path: when false, the gold check and purchase run with no
            // dialog; when true, a yes/no alert with a prompt checkbox asks first.
            if (!Uinfo.Instance.Prompt.GetValue(10))
            {
                if (new ItemGold(_price).CheckWithFalseHandle())
                {
                    Uinfo.Instance.AutoBuildingTeam.RequestBuyAutoBuilding();
                }
            }
            else
            {
                int opcode = 10;
                bool setPrompt = Uinfo.Instance.Prompt.GetValue(opcode);

                var alert = _AlertWithPrompt.YesNo(string.Format(Lang.Get("是否花费{0}氪晶购买自动建造功能?"), _price), 400/4, setPrompt);

                alert.SetYesCallbackWithPrompt(() =>
                {
                    // The checkbox state is saved under the same opcode before the gold check, so
                    // it is kept even when the player lacks gold.
                    Uinfo.Instance.Prompt.SetPrompt(opcode, alert.setPrompt);

                    // The alert closes in both branches; only a passing gold check sends the
                    // purchase.
                    if (new ItemGold(_price).CheckWithFalseHandle())
                    {
                        alert.Close();
                        Uinfo.Instance.AutoBuildingTeam.RequestBuyAutoBuilding();
                    }
                    else
                    {
                        alert.Close();
                    }
                });
            }
        }
        else
        {
            Uinfo.Instance.AutoBuildingTeam.RequestStartAutoBuilding();
        }
    }

    void OnClickResumeAutoBtn()
    {
        if (!_auto)
            Uinfo.Instance.AutoBuildingTeam.RequestStartAutoBuilding();
    }

    void OnClickStopAutoBtn()
    {
        if (_auto)
            Uinfo.Instance.AutoBuildingTeam.RequestCloseAutoBuilding();
    }

    void OnClickAddBtn()
    {
        DialogManager.Show<_D_BuyProp>().OnShow(PropType.Building);
    }

    void UpdateHireBuildingUI()
    {
        // Team end time minus server time. A negative value means no hired team, so only the hire
        // button shows; zero or more shows the countdown and add button. Example: end 1000, now
        // 1200 gives -200, which shows the hire button.
        long longLeftTime = (Uinfo.Instance.BuildingTeam.build_team_ts - TimeManager.ServerTimestamp);
        _hireBtn.gameObject.SetActive(longLeftTime < 0);
        _leftTimeText.gameObject.SetActive(longLeftTime >= 0);
        _addBtn.gameObject.SetActive(longLeftTime >= 0);

        ExposedUI.Expose(new S_BuildingTeamBtn(_hireBtn));
    }

    void ShowListPanel()
    {
        // Rebuilds from scratch. Busy team entries are listed as constructing; other unlocked
        // buildings above level 0 that CanConstruct allows are listed as normal.
        _listView.Clear();

        var ownedList = Uinfo.Instance.Building.Infos;
        for (int i = 0; i < ownedList.Count; i++)
        {
            var ownedInfo = ownedList[i];
            var teamInfo = Uinfo.Instance.BuildingTeam.GetInfo(ownedInfo.building_pos);
            if (teamInfo != null && (teamInfo.used == ProduceState.Busy))
            {
                var item = _listView.AddItem<_ConstructingListItem>();
                // Each constructing item moves above all items added so far, so busy entries end
                // up at the top, in reverse order of Infos.
                item.transform.SetAsFirstSibling();
                item.RefreshConstructing(teamInfo);
                SetListener(item, teamInfo.building_pos);
            }
            else
            {
                if (ownedInfo.is_unlock == 1 && _BuildingManager.Instance.CanConstruct( ownedInfo.building_pos, ownedInfo.building_level ) )
                {
                    // Level-0 buildings are skipped even when unlocked and constructable.
                    if (ownedInfo.building_level > 0)
                    {
                        var item = _listView.AddItem<_ConstructingListItem>();
                        item.RefreshNormal(ownedInfo.building_pos, ownedInfo.building_type, ownedInfo.building_level);
                        SetListener(item, ownedInfo.building_pos);
                    }
                }
            }
        }
        if (_listView._listItems.Count == 0)
        {
            _freePage.SetActive(true);
        }
        else
        {
            _freePage.SetActive(false);
        }
    }

    /// <summary>
    /// BUY checks gold locally and then asks the server to add team time for gold, while USE
    /// consumes one item. Both replies overwrite the team end timestamp, refresh the team, and
    /// redraw the banner and countdown.
    /// </summary>
    void ConfirmCallBack(int itemId, SelectUseItem useItem, int backPrice)
    {
        if (useItem == SelectUseItem.BUY)
        {
            var price = Cfg.ShopItem.GetItemGoldPrice(itemId);
            if (Uinfo.Instance.Player.Info.ugold >= price)
            {
                Rpc.SendWithTouchBlocking<P_BuyUse_ConstructionTeam>("addBuildingTeamTsByGold", Json.ToJsonString(itemId, 1), data =>
                {
                    var cost = GlobalUtils.ParseItem(data.cost_items);
                    // Gold is reduced by the count of the first parsed cost entry only.
                    Uinfo.Instance.Player.AddGold(-cost[0].count);

                    // Added days are measured from the later of the old end time and now, so an
                    // expired team counts from the present. Example: old end already past, now 0,
                    // new end 172800 gives 172800/24/3600 = 2 days.
                    float start = Mathf.Max(Uinfo.Instance.BuildingTeam.build_team_ts, TimeManager.ServerTimestamp);
                    int day = Mathf.RoundToInt((data.team_end_ts - start) / 24 / 3600f);
                    MessageManager.Show(Lang.Get("增加{0}天商用建造队时间"), day);
                    Uinfo.Instance.BuildingTeam.build_team_ts = data.team_end_ts;
                    Uinfo.Instance.BuildingTeam.OnRefresh( data.building_team );

                    // Lets UpdateProgress request a refresh again when the new period runs out.
                    _onFresh = false;
                    UpdateHireBuildingUI();
                    UpdateProgress();

                    EventCenter.Instance.BuyUseConstructTeam.Broadcast();
                });
            }
            else
            {
                Alert.Ok(Lang.Get("您的氪晶不足！"));
            }
        }
        else if (useItem == SelectUseItem.USE)
        {
            Rpc.SendWithTouchBlocking<P_BuyUse_ConstructionTeam>("useBuildingTeamItem", Json.ToJsonString(itemId, 1), data =>
            {
                Uinfo.Instance.AddItem(itemId, -1);
                Uinfo.Instance.BuildingTeam.build_team_ts = data.team_end_ts;
                Uinfo.Instance.BuildingTeam.OnRefresh( data.building_team );

                _onFresh = false;
                UpdateHireBuildingUI();
                UpdateProgress();

                EventCenter.Instance.BuyUseConstructTeam.Broadcast();

                MessageManager.Show(Lang.Get("商用建造队列{0} × 1"),
                    Cfg.Item.GetItemName(itemId));
            });
        }
    }

    void OnTimePass(long curTime)
    {
        UpdateProgress();
    }

    void UpdateProgress()
    {
        // Remaining hire time is clamped to zero for display. At zero, BuildingTeam.Refresh is
        // requested on each tick until its callback sets _onFresh, and the callback then redraws
        // the banner.
        long longLeftTime = Uinfo.Instance.BuildingTeam.build_team_ts - TimeManager.ServerTimestamp;
        longLeftTime = (long)Mathf.Max(0, longLeftTime);

        _leftTimeText.text = Lang.Get("剩余时间") + GLobal.TimeFormat(longLeftTime);

        if (longLeftTime == 0)
        {
            if (!_onFresh)
            {
                Uinfo.Instance.BuildingTeam.Refresh(() =>
                {
                    _onFresh = true;
                    UpdateHireBuildingUI();
                });
            }
        }
    }

    void UpdateAutoBuildingInfo()
    {
        // With no uses left, only the start (buy) button shows. Otherwise the left/max counts show
        // as text, e.g. "2/5" for 2 of 5, and resume or cancel shows depending on whether
        // auto-build is open.
        if (Uinfo.Instance.AutoBuildingTeam.GetLeftCount() < 1)
        {
            _startAutoBtn.gameObject.SetActive(true);
            _resumeAutoBtn.gameObject.SetActive(false);
            _cancelAutoBtn.gameObject.SetActive(false);
            _autoText.gameObject.SetActive(false);
        }
        else
        {
            _startAutoBtn.gameObject.SetActive(false);
            _autoText.gameObject.SetActive(true);
            _autoText.text = string.Format("{0}/{1}",
                Uinfo.Instance.AutoBuildingTeam.GetLeftCount(),
                Uinfo.Instance.AutoBuildingTeam.GetMaxCount());
            _auto = Uinfo.Instance.AutoBuildingTeam.IsOpen();
            _resumeAutoBtn.gameObject.SetActive(!_auto);
            _cancelAutoBtn.gameObject.SetActive(_auto);
        }

        ExposedUI.Expose(new S_AutoBuildBtn(_resumeAutoBtn));
    }

    /// <summary>
    /// Binds the item's three buttons to the building position passed in.
    /// </summary>
    void SetListener(_ConstructingListItem item, int buildingPos)
    {
        item._btnConstruct.onClick.SetListener(() =>
        {
            // Level and next-level config are read at click time, so costs follow the building's
            // current level; a missing config shows an alert and stops.
            int buildingType = Cfg.Building.GetBuildingTypeByPos(buildingPos);
            int curLv = Uinfo.Instance.Building.GetBuildingLv(buildingPos);
            var cfg = Cfg.Building.GetData(buildingType, curLv + 1);
            if (cfg == null)
            {
                Alert.Ok(string.Format("Can't find the cfg_lv_building info, buildingType = {0}, buildingLv = {1}",
                    buildingType, curLv));
                return;
            }
            int needMetal = cfg.need_metal;
            long curMetal = Uinfo.Instance.Res.Info.num_metal;
            int needCrystal = cfg.need_crystal;
            long curCrystal = Uinfo.Instance.Res.Info.num_crystal;
            // Metal is checked before crystal, so when both are short the player is sent to the
            // metal resource first.
            if (curMetal < needMetal)
            {
                DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Metal);
                return;
            }
            else if (curCrystal < needCrystal)
            {
                DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Crystal);
                return;
            }

            Uinfo.Instance.BuildingTeam.StartConstructing(buildingPos, info =>
            {
                // The scroll to the top, where constructing items sit, runs one frame after the
                // start callback.
                _Scheduler.Instance.PerformInNextFrame(() =>
                {
                    _listView.ScrollRect.normalizedPosition = Vector2.up;
                });
            });
        });
        item._btnSpeedup.onClick.SetListener(() =>
        {
            DialogManager.Show<_D_SelectSpeedUp>().OnShowBuilding(buildingPos);
        });
        item._btnFreeSpeedup.onClick.SetListener(() => {
            item.RequestFreeSpeedUp(buildingPos);
        });
    }
}
