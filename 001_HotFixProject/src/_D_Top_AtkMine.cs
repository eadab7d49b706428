/*
 * Shows a resource mine on the world map and lets the player occupy it, attack its occupier or
 * give it up, using a mining ship picked from a row of slots. OnShow fills in placeholder texts,
 * then asks StarMeeting for the mine's resource info; the reply sets _resInfo, the stock and time
 * texts, the visible buttons and the ship panel. RefreshMineShipItems rebuilds the slot row from
 * StarMeeting's ship lists and auto-selects an idle ship. DoAttack and CallResBack act on
 * _planetInfo, _resInfo and that selection. Update, registered in OnCreate, recomputes the
 * countdown and remaining stock while the mine is occupied.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using DG.Tweening;

public class _D_Top_AtkMine : Dialog, IUpdate
{
    private Text _textMineName;
    private Text _textOwnerName;
    private Text _textStore;
    private Text _textCollectTime;
    private Text _textReachTime;

    private Image _imgIcon;
    private Image _imgState;

    private Button _btnAtk;
    private Button _btnOccupy;
    private Button _btnGiveUp;
    private Button _btnCancel;

    private _MineShipSelectItem _workingItem;
    private Transform _itemMod;
    private Transform _itemContent;
    private Transform _itemWorkingShip;
    /// <summary>
    /// Pool of slot items that AddSelectItem reuses in order; item i shows slot i+1.
    /// </summary>
    private readonly List<_MineShipSelectItem> _itemList = new List<_MineShipSelectItem>(); 
    private P_WorldUnitInfo _planetInfo;
    private P_ResHarvest _resInfo;
    private P_MineShip _selectMineShip;

    protected override void InitRef()
    {
        _textMineName = UguiExtension.Find<Text>(transform, "MainRoot/_infoMod/_textName", true);
        _textOwnerName = UguiExtension.Find<Text>(transform, "MainRoot/_infoMod/_txt_playerName", true);
        _textStore = UguiExtension.Find<Text>(transform, "MainRoot/_infoMod/_text_res_left", true);
        _textCollectTime = UguiExtension.Find<Text>(transform, "MainRoot/_infoMod/_txt_ResTime", true);
        _textReachTime = UguiExtension.Find<Text>(transform, "MainRoot/_infoMod/_txtReachTime", true);

        _imgIcon = UguiExtension.Find<Image>(transform, "MainRoot/_infoMod/IconBack/Icon", true);
        _imgState = UguiExtension.Find<Image>(transform, "MainRoot/_infoMod/_imgState", true);

        _btnAtk = UguiExtension.Find<Button>(transform, "MainRoot/_mod_Detail/ButtonList/_btnAttack", true);
        _btnOccupy = UguiExtension.Find<Button>(transform, "MainRoot/_mod_Detail/ButtonList/_btnHarvest", true);
        _btnGiveUp = UguiExtension.Find<Button>(transform, "MainRoot/_mod_Detail/ButtonList/_btnCallBack", true);
        _btnCancel = UguiExtension.Find<Button>(transform, "MainRoot/_mod_Detail/ButtonList/_btnCancel", true);

        _itemMod = transform.Find("MainRoot/_mod_Detail/Airship/01");
        _itemContent = transform.Find("MainRoot/_mod_Detail/Airship");
        _itemWorkingShip = transform.Find("MainRoot/_mod_Detail/WorkingShip");
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        // This registration is what makes Update run for this dialog.
        JDBehaviourManager.RegisterUpdateBehaviour(this);
        // Occupy and attack share DoAttack, which tells the two cases apart by whether the mine
        // has an occupier name.
        _btnOccupy.onClick.AddListener(DoAttack);
        _btnAtk.onClick.AddListener(DoAttack);
        _btnGiveUp.onClick.AddListener(CallResBack);
        _btnCancel.onClick.AddListener(Close);
        EventCenter.Instance.MineShipRefresh.AddListener(pos =>
            {
                if (DialogManager.IsDialogShown("_D_Top_AtkMine"))
                {
                    RefreshMineShipItems();
                }
            });
        // A slot unlock rebuilds the row only when the mine's ship_ids is empty; the player's own
        // mine shows its working ship instead of the row.
        EventCenter.Instance.MineSlotUnlock.AddListener(() =>
            {
                if (DialogManager.IsDialogShown("_D_Top_AtkMine") && _resInfo != null && string.IsNullOrEmpty(_resInfo.ship_ids))
                {
                    RefreshMineShipItems();
                }
            });
    }

    public void OnShow(P_WorldUnitInfo getPlanetInfo)
    {
        // Building 26 must be active. Otherwise an alert closes the dialog once it is
        // acknowledged, and nothing else is filled in.
        if (!Uinfo.Instance.Building.IsBuildingActive(26))
        {
            var dialog = Alert.Ok(string.Format(Lang.Get("请先解锁 {0}"), Lang.Get("星际议会")));
            dialog.SetCallback(Close);
            return;
        }
        _planetInfo = getPlanetInfo;
        
        _textMineName.text = getPlanetInfo.GetPlanetLvName();
        // These texts start as placeholders and are replaced when the resource info arrives.
        _textOwnerName.text = string.Format("{0}：{1}", Lang.Get("所属"), Lang.Get("暂无"));
        _textStore.text = string.Format(Lang.Get("储量：<Color=#00ff33ff>{0}</Color>/{1}"), "--", "--");
        _textCollectTime.text = string.Format("{0}：{1}", Lang.Get("开采时间"), "--");
        _textReachTime.text = string.Format("{0}: {1}", Lang.Get("航行时间"), WorldUtils.CountTime(WorldUtils.Inst.GetReachTimeFromBase(getPlanetInfo.planet_id)));
        _imgState.sprite = WorldUtils.GetStateIconMini(getPlanetInfo.state);
        _imgIcon.sprite = Cfg.Item.GetItemIcon(WorldUtils.GetResPlanetType(getPlanetInfo.land_type));
        Uinfo.Instance.StarMeeting.GetMineResInfo(getPlanetInfo.planet_id, res =>
            {
                _resInfo = res;
                // A null reply leaves the placeholder texts and the button states unchanged.
                if (_resInfo == null)
                {
                    return;
                }

                _textStore.text = string.Format(Lang.Get("储量：<Color=#00ff33ff>{0}</Color>/{1}"), res.res_count, res.max_count);
                // The full collect time is scaled by the share of stock left and rounded up:
                // max_time 3600, res_count 500 and max_count 1000 give 1800.
                int maxCollectTime = Mathf.CeilToInt(_resInfo.max_time*((float) _resInfo.res_count/(float) _resInfo.max_count));
                _textCollectTime.text = string.Format("{0}：{1}", Lang.Get("开采时间"), WorldUtils.CountTime_HMS(maxCollectTime));
                _itemContent.gameObject.SetActive(true);
                _itemWorkingShip.gameObject.SetActive(false);
                // A cqr_uid above 0 means the mine has an occupier. The player's own mine shows
                // only the give-up button and its working ship, another player's mine shows only
                // attack, and an unoccupied mine shows only occupy.
                if (getPlanetInfo.cqr_uid > 0)
                {
                    _textOwnerName.text = string.Format("{0}：{1}", Lang.Get("所属"), getPlanetInfo.in_res_uname);
                    if (getPlanetInfo.cqr_uid == User.Uid)
                    {
                        _btnGiveUp.gameObject.SetActive(true);
                        _btnAtk.gameObject.SetActive(false);
                        _btnOccupy.gameObject.SetActive(false);
                        // For the player's own mine, ship_ids is parsed as a single ship id, which
                        // FindMineShip resolves.
                        var mineShipId = int.Parse(_resInfo.ship_ids);
                        _itemContent.gameObject.SetActive(false);
                        _itemWorkingShip.gameObject.SetActive(true);
                        var mineShip = Uinfo.Instance.StarMeeting.FindMineShip(mineShipId);
                        if (_workingItem == null)
                        {
                            _workingItem = _itemWorkingShip.gameObject.AddBehaviour<_MineShipSelectItem>();
                        }
                        // The working ship is marked Working if StarMeeting reports it mining, and
                        // Flying otherwise.
                        mineShip.state = Uinfo.Instance.StarMeeting.IsMineShipWorking(mineShip.ship_id) ? MineShipState.Working : MineShipState.Flying;
                        _workingItem.Init(mineShip);
                    }
                    else
                    {
                        _btnGiveUp.gameObject.SetActive(false);
                        _btnAtk.gameObject.SetActive(true);
                        _btnOccupy.gameObject.SetActive(false);
                    }
                }
                else
                {
                    _btnGiveUp.gameObject.SetActive(false);
                    _btnAtk.gameObject.SetActive(false);
                    _btnOccupy.gameObject.SetActive(true);
                }
            });
        // The slot row is rebuilt from current StarMeeting data without waiting for the resource
        // reply.
        _itemContent.gameObject.SetActive(false);
        _itemWorkingShip.gameObject.SetActive(false);
        RefreshMineShipItems();
    }

    private void RefreshMineShipItems()
    {
        var mineShips = Uinfo.Instance.StarMeeting.MineShips;
        int shipCount = mineShips.Count;
        int itemCount = _itemList.Count;
        // The selection is cleared so that the first idle ship found below becomes the default, or
        // no ship does.
        _selectMineShip = null;
        var workingIds = Uinfo.Instance.StarMeeting.WorkingIds;
        var mineActionIds = Uinfo.Instance.StarMeeting.MineActionIds;
        int maxMineSlotCount = Uinfo.Instance.StarMeeting.MaxMineSlotCount;
        // Walks every slot up to MaxMineSlotCount. A slot past the end of MineShips is locked, and
        // a ship_id of 0 is an empty slot. Otherwise the ship is Working if it is in WorkingIds,
        // Flying if it is in MineActionIds, and None if neither. Example: 3 slots with ships [7
        // working, 9 idle] give slot 1 Working, slot 2 idle and auto-selected, and slot 3 locked.
        for (int Count = 0, imax = maxMineSlotCount; Count < imax; Count++)
        {
            if (mineShips.Count <= Count)
            {
                AddSelectItem(null, Count + 1, itemCount, SelectMineShip);
                continue;
            }
            var sp = mineShips[Count];
            if (sp.ship_id == 0)
            {
                sp.state = MineShipState.None;
                AddSelectItem(sp, Count + 1, itemCount, SelectMineShip);
            }
            else
            {
                bool isWorking = workingIds.Contains(mineShips[Count].ship_id);
                bool isInMine = mineActionIds.Contains(mineShips[Count].ship_id);
                MineShipState state = isWorking ? MineShipState.Working : (isInMine ? MineShipState.Flying : MineShipState.None);
                sp.state = state;
                AddSelectItem(sp, Count + 1, itemCount, SelectMineShip);
                // Only the first ship that is neither working nor in a mine action is
                // auto-selected.
                if (_selectMineShip == null)
                {
                    if (shipCount > Count && !isWorking && !isInMine)
                    {
                        _selectMineShip = sp;
                    }
                }
            }
        }
        // This call also runs when no ship qualifies, which clears the focus of every item.
        SelectMineShip(_selectMineShip);
    }

    private void AddSelectItem(P_MineShip mineShip, int pos, int itemCount, Action<P_MineShip> callback)
    {
        // itemCount is the pool size at the start of the refresh, and slots are visited in order,
        // so an item is instantiated only when the pool has no entry for this slot yet. With 2
        // pooled items, slot 3 (index 2) creates the third item. Items beyond MaxMineSlotCount
        // left from an earlier refresh keep their old state.
        var myItemCount = pos - 1;
        if (itemCount <= myItemCount)
        {
            var go = (Instantiate(_itemMod, _itemContent) as Transform).gameObject;
            go.SetActive(true);
            var item = go.AddBehaviour<_MineShipSelectItem>();
            _itemList.Add(item);
        }
        // A real ship gets the click callback. A null ship draws a locked slot labelled with its
        // 1-based position.
        if (mineShip != null)
        {
            _itemList[myItemCount].Init(mineShip, callback);
        }
        else
        {
            _itemList[myItemCount].InitLock(pos);
        }
    }

    private void SelectMineShip(P_MineShip mineShip)
    {
        _selectMineShip = mineShip;
        if (mineShip == null)
        {

            for (int Count = 0, imax = _itemList.Count; Count < imax; Count++)
            {
                _itemList[Count].SetFocus(false);

            }
        }
        else
        {

            for (int Count = 0, imax = _itemList.Count; Count < imax; Count++)
            {
                // index_pos is 1-based, so the ship in slot 2 focuses list item 1.
                _itemList[Count].SetFocus(Count == mineShip.index_pos - 1);

            }
        }
    }

    private void DoAttack()
    {
        if (_planetInfo == null|| _resInfo == null)
            return;

        // With no usable selection, one alert is shown when GetMineIds returns any id and another
        // when it returns none.
        if (_selectMineShip == null || _selectMineShip.ship_id == 0)
        {
            if (Uinfo.Instance.StarMeeting.GetMineIds().Count > 0)
            {
                Alert.Ok(Lang.Get("未选择出征战舰"));
                return;
            }
            Alert.Ok(Lang.Get("未部署出征战舰"));
            return;
        }
        string str = "";
        // An occupier name means another commander holds the mine. The player confirms, the fleet
        // check runs, and then AtkMine is called; this path skips the occupy-limit check below.
        if (!string.IsNullOrEmpty(_planetInfo.in_res_uname))
        {
            str = Lang.Get("目标已被其他指挥官占领，是否派遣舰队前往攻占？");
            var dialog = Alert.YesNo(str);
            dialog.SetYesCallback(() =>
            {
                dialog.Close();
                WorldFleetInfo.Inst.CheckFleet_Alert(_planetInfo, () =>
                {
                    Uinfo.Instance.StarMeeting.AtkMine(_planetInfo.planet_id, _selectMineShip.ship_id, () =>
                    {
                        TO_Report.Inst.PlaySound(10003);
                        Close();
                    });
                });
            });
            return;
        }
        // An unoccupied mine can be taken only while cur_cqr is below max_cqr; for example,
        // holding 3 of 3 blocks a fourth.
        if (_resInfo.max_cqr <= _resInfo.cur_cqr)
        {
            Alert.Ok(string.Format(Lang.Get("抱歉，您最多只能占领{0}座资源矿，无法占领更多了。"), _resInfo.max_cqr));
            return;
        }
        Uinfo.Instance.StarMeeting.AtkMine(_planetInfo.planet_id, _selectMineShip.ship_id, () =>
        {
            TO_Report.Inst.PlaySound(10003);
            Close();
        });
    }

    private void CallResBack()
    {
        if (_planetInfo == null || _resInfo == null)
        {
            return;
        }

        // max_cqr - cur_cqr fills the message placeholder with the number of mines the player may
        // still occupy.
        var dialog = Alert.YesNo(Lang.Get("是否放弃该资源矿，放弃后将立刻获得已开采的资源，您还可以占领{0}个资源矿。"), _resInfo.max_cqr - _resInfo.cur_cqr);
        dialog.SetYesCallback(() =>
            {
                dialog.Close();
                Uinfo.Instance.StarMeeting.GiveUpMine(_planetInfo.planet_id, () =>
                    {
                        // After giving up the mine, the world is flagged for update and fleet
                        // resources are refreshed before the dialog closes.
                        WorldTrigger.Inst.SetWorldUpdate(true);
                        _FleetActionManager.Inst.RefreshRes();
                        Close();
                    });
            });
    }

    public void Update()
    {
        if (_planetInfo != null && _resInfo != null)
        {
            // Runs only for an occupied mine whose mining has started (ts_start is not 0), whoever
            // the occupier is.
            if (_planetInfo.cqr_uid > 0 && _resInfo.ts_start != 0)
            {
                _textCollectTime.text = string.Format("{0}：{1}", Lang.Get("开采时间"), WorldUtils.getLastTime_HMS(_resInfo.ts_end));
                double startTime = TimeManager.ServerTimestamp - _resInfo.ts_start;
                int uTime = (int)startTime;
                // The remaining stock is the starting stock minus the elapsed time multiplied by
                // the rate max_count/max_time, then truncated. With a start of 800, 600 elapsed,
                // and a maximum of 1000 over 3600, this gives 800 - 166.67 = 633.33, shown as 633.
                float remainRes = _resInfo.GetStart_Res() - uTime * ((float)_resInfo.max_count / (float)_resInfo.max_time);
                remainRes = (int)remainRes;
                _textStore.text = string.Format(Lang.Get("储量：<Color=#00ff33ff>{0}</Color>/{1}"), remainRes, _resInfo.max_count);
            }
        }
    }
}
