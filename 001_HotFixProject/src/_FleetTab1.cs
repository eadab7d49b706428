/*
 * Shows one fleet team as a tab of up to six slots. Init creates the slots and registers event
 * listeners through OnCreate. Fleet-related events set _shipsNeedUpdate. When the fleet dialog is
 * shown and active, they also schedule one Refresh for the next frame; otherwise the refresh waits
 * for OnShow or for any dialog to close. Refresh fills ship slots first, then empty slots up to
 * MaxFleetCount, then one locked slot, and hides the rest. It may also trigger an automatic heal
 * once per showing.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using DG.Tweening;

public class _FleetTab1 : TabViewBase
{
    private _D_Fleet _mainDialog;
    private _D_Fleet mainDialog
    {
        // Looked up on first use and cached. It stays null if the fleet dialog instance is not
        // found.
        get {
            if (_mainDialog == null)
            {
                _mainDialog = DialogManager.GetInstanceOfDialog<_D_Fleet>();
            }
            return _mainDialog;
        }
    }
    float scaleTime = 0.4f;
    float scaleDeltaTime = 0.05f;
	bool _shipsNeedUpdate = true;  // 先修改成在Init时始终刷新，确保刷新与服务器同步

    List<_FleetItem> _ships;
    GameObject _blockLayer;
    GameObject _notice;
    /// <summary>
    /// _needHeal is set during Refresh when an idle fleet ship is below max hp. _needHealChecked is
    /// armed by OnShow and cleared after a heal, so the auto-heal runs at most once per showing.
    /// </summary>
    bool _needHeal = false;
    bool _needHealChecked = false;
    Vector3 SquashedScale;
    Sequence _tweenSeq;
    int TeamId;
    bool _tabInited = false;

    /// <summary>
    /// Must run before OnShow or Refresh, which use _ships and _notice.
    /// </summary>
    public void Init(int teamId)
    {
        TeamId = teamId;
        _blockLayer = transform.Find("BlockLayer").gameObject;
        // The tab's marker path includes the team id. For example, team 2 reads
        // Btn_Tab/Btn_Tab2/Img_redmind under the parent.
        _notice = transform.parent.Find("Btn_Tab/Btn_Tab" + TeamId +"/Img_redmind").gameObject;
        var shipRoot = "List/Viewport/Content/List_";
        // Refresh indexes these six slots by position, so it assumes MaxFleetCount is at most six.
        _ships = new List<_FleetItem>()
        {
            transform.Find<Transform>(shipRoot + 1).gameObject.AddBehaviour<_FleetItem>().Init(teamId),
            transform.Find<Transform>(shipRoot + 2).gameObject.AddBehaviour<_FleetItem>().Init(teamId),
            transform.Find<Transform>(shipRoot + 3).gameObject.AddBehaviour<_FleetItem>().Init(teamId),
            transform.Find<Transform>(shipRoot + 4).gameObject.AddBehaviour<_FleetItem>().Init(teamId),
            transform.Find<Transform>(shipRoot + 5).gameObject.AddBehaviour<_FleetItem>().Init(teamId),
            transform.Find<Transform>(shipRoot + 6).gameObject.AddBehaviour<_FleetItem>().Init(teamId),
            
        };
        OnCreate();
        _tabInited = true;
    }

    public override void OnCreate()
    {
        // Init sets _tabInited only after its own call, so listeners are added there, and later
        // OnCreate calls return early.
        if (_tabInited)
        {
            return;
        }
        SquashedScale = new Vector3(0, 1, 1);

        EventCenter.Instance.ChangeFleetAtk.AddListener(SetShipsStateUpdate);
        EventCenter.Instance.ShipLvChanged.AddListener(SetShipsStateUpdate);
        EventCenter.Instance.ShipStarLvChanged.AddListener(SetShipsStateUpdate);
        EventCenter.Instance.ShipEquipUpgrade.AddListener((slot) => SetShipsStateUpdate());
        EventCenter.Instance.UpdateResInfo.AddListener((P_ResInfo info) => SetShipsStateUpdate());
        EventCenter.Instance.UpdatePlayerItem.AddListener(SetShipsStateUpdate);
        EventCenter.Instance.UpdateFleetInfo.AddListener(SetShipsStateUpdate);
        EventCenter.Instance.ShipQuaChanged.AddListener(SetShipsStateUpdate);
        EventCenter.Instance.ShipAttributeChanged.AddListener(SetShipsStateUpdate);
        EventCenter.Instance.ShipNewEquip.AddListener((x) => SetShipsStateUpdate());
        EventCenter.Instance.AddNewShip.AddListener((id) => SetShipsStateUpdate());
        EventCenter.Instance.TechCloneUpdate.AddListener(SetShipsStateUpdate);
        EventCenter.Instance.FleetBackBase.AddListener(SetShipsStateUpdate);
        EventCenter.Instance.UpdateSoldierNum.AddListener(SetShipsStateUpdate);
        EventCenter.Instance.Harvest.AddListener((type, data) => 
        {
            // Only soldier harvests affect the fleet display.
            if (type == ProduceType.Soldier)
            {
                SetShipsStateUpdate();
            }
        });
        // Closing any dialog, such as the change-fleet one, applies a pending refresh.
        EventCenter.Instance.DialogClose.AddListener((dialog) => 
        {
            if (_shipsNeedUpdate)
            {
                Refresh();
            }
        });
    }

    void SetShipsStateUpdate()
    {
        // Events raised while the fleet dialog is hidden or inactive only mark the tab as stale.
        if (!DialogManager.IsDialogShown(typeof(_D_Fleet).Name) || !(DialogManager.GetInstanceOfDialog<_D_Fleet>().transform.gameObject.activeSelf))
        {
            _shipsNeedUpdate = true;
        }
        else
        {
            // Only the first event after a Refresh schedules a new one. Later events find the flag
            // already set and schedule nothing until Refresh clears it.
            if (!_shipsNeedUpdate)
            {
                _shipsNeedUpdate = true;
                PerformInNextFrame(() => 
                {
                    if (_shipsNeedUpdate)
                    {
                        Refresh();
                    }
                });
            }
        }
    }

    public override void OnShow()
    {
        // The block layer stops input while the slots scale in.
        _blockLayer.SetActive(true);
        _tweenSeq = DOTween.Sequence();
        for (int i = 0; i < _ships.Count; i ++) {
            var item = _ships[i];
            var trans = item.transform;
            trans.localScale = SquashedScale;
            // Each slot is squashed to x = 0 and scaled back to 1 over 0.4 s. Join with the same
            // 0.05 s delay makes all slots animate together.
            _tweenSeq.Join(trans.DOScaleX(1, scaleTime).SetDelay(scaleDeltaTime));
        }
        _tweenSeq.OnComplete(() => 
        {
            _blockLayer.SetActive(false);
            _tweenSeq = null;
        });
        // Arms the auto-heal for the next Refresh.
        _needHealChecked = true;

        // Deferred by a frame. The refresh runs if the tab is stale or the fleet data is not yet
        // initialised.
        _Scheduler.Instance.PerformInNextFrame(() =>
        {
			if (_shipsNeedUpdate || !Uinfo.Instance.ShipYard.FleetInited)
			{
				Refresh();
			}
		});
    }

    public void OnnShowHard()
    {
        _shipsNeedUpdate = true;
        OnShow();
    }

    public override void OnClose()
    {
        if (_tweenSeq != null)
        {
            // Kill(true) completes the sequence, so OnComplete still hides the block layer and
            // clears _tweenSeq.
            _tweenSeq.Kill(true);
        }
    }

    public void Refresh()
    {
        // Cleared first, so any event raised during this refresh schedules another one.
        _shipsNeedUpdate = false;

        _needHeal = false;
        _notice.gameObject.SetActive(false);
        int index = 0;
        var fleetList = Uinfo.Instance.ShipYard.UsedShips;
        // Before the fleet is initialised, ships are placed by their own seq, and the fleet's
        // ships are moved to the front of UsedShips in seq order. A seq outside 1..slot count
        // would throw; gaps are shown as empty slots and are not inserted.
        if (!Uinfo.Instance.ShipYard.FleetInited)
        {
            int tail = 0;
            List<P_ShipInfo> tmp = new List<P_ShipInfo>(_ships.Count);
            for(int i = 0; i < _ships.Count; i++)
            {
                tmp.Add(null);
            }
            // Walks backwards so that Remove does not shift entries not yet visited.
            for (int i = fleetList.Count - 1; i >= 0; i--)
            {
                var info = fleetList[i];
                if (info == null || info.status != (int)WarShipStatus.SHIP_STATUS_ATK || info.team_id != TeamId)
                {
                    continue;
                }
                // seq is the ship's 1-based slot number.
                tmp[info.seq - 1] = info;
                tail = info.seq > tail ? info.seq : tail ;
                fleetList.Remove(info);
            }
            // Example: ships with seq 1 and 3 give tmp = [A, null, B, …] and tail = 3. Then [A, B]
            // are inserted at the front, and slot 2 is shown as empty.
            Uinfo.Instance.ShipYard.UsedShips.InsertRange(0, tmp.GetRange(0, tail).FindAll(s => s != null));
            index = tail;
            for (int i = 0; i < _ships.Count; i++)
            {
                if (i < tail)
                {
                    var info = tmp[i];
                    if (info == null)
                    {
                        _ships[i].Refresh();
                        continue;
                    }
                    _ships[i].Refresh(info, info.seq, TeamId);
                    // A ship counts as needing heal if it is below max hp and not in an attack.
                    // Only this branch checks that.
                    if (info.hp_max > info.hp && info.in_attack == 0)
                    {
                        _needHeal = true;
                    }
                }
            }
            for(int i = 0, length = _ships.Count; i < length; i++)
            {
                // Only slots below tail are checked for the notice marker.
                if (i >= tail) break;
                if (_ships[i].HasShipNotice())
                {
                    _notice.gameObject.SetActive(true);
                    break;
                }
            }
        }
        else
        {
            // Once the fleet is initialised, matching ships fill the slots in list order and get
            // seq = position + 1. No heal or notice check happens in this branch.
            for (int i = 0; i < fleetList.Count; i++)
            {
                var info = fleetList[i];
                if (info.status != (int)WarShipStatus.SHIP_STATUS_ATK 
                    || info.team_id != TeamId)
                {
                    continue;
                }

                _ships[index].Refresh(info, index + 1, TeamId);
                index++;
            }
        }


        int maxFleet = Uinfo.Instance.ShipYard.MaxFleetCount;
        // Example: maxFleet 4 with 2 ships leaves slots 3 and 4 empty, makes slot 5 locked via
        // Refresh(4), and hides slot 6. If index already exceeds maxFleet, the count is negative
        // and the loop is skipped.
        int numEmpty = maxFleet - index;
        for (int i = 0; i < numEmpty; i++)
        {
            _ships[index].Refresh();
            index++;
        }

        for (int i = index; i < _ships.Count; i++)
        {
            if (i == index)
            {
                _ships[i].Refresh(maxFleet);
            }
            else
            {
                _ships[i].Hide();
            }
        }

        // Auto-heal needs a ship that requires it, the OnShow arming, and AutoShipSoldier
        // returning true.
        if (_needHeal && _needHealChecked && WorldTrigger.Inst.AutoShipSoldier())
        {
            AutoHealShip();
            _needHealChecked = false;
        }
    }

    void AutoHealShip()
    {
        // Nothing happens if the fleet dialog instance is missing.
        if (mainDialog == null)
        {
            return ;
        }
        mainDialog.CallHealFleet(TeamId);
    }
}
