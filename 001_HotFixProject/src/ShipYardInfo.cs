/*
 * Client-side cache and controller for the player's shipyard. It holds the server's fleet list in
 * `_info`, equipment lists per ship id in `_equipDic` (key 0 holds unequipped warehouse items),
 * per-ship tech clone state and bonus caches, and the guard ship list. Most public methods send an
 * RPC and, in the reply callback, patch the local objects in place, then broadcast EventCenter
 * events so views can redraw. `_info` is null until `Refresh` has received its first reply, and
 * nearly every fleet and tech clone member reads it. `Begin` must run once to hook the push and
 * loading-finished listeners. Tech clone bonuses are derived from each ship's `tech_clone` string
 * of comma-separated `type|pro_id` pairs and are added straight into that ship's stats.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using UnityEngine;
using System.Linq;
using System.Text.RegularExpressions;

[System.Serializable]
public class ShipYardInfo : UniqueModule
{
    /// <summary>
    /// Tech clone type passed to `GetShipTeches` in `GetBestEquipTechClone` to select the
    /// equipment-based clone list.
    /// </summary>
    public const int EQUIP_TECH_CLONE_TYPE = 0;

    /// <summary>
    /// Server snapshot of the fleet. It is replaced wholesale by `Refresh` and edited in place by
    /// the other fleet methods.
    /// </summary>
    private P_ShipYardInfo _info;
    /// <summary>
    /// Guards `RefreshAllShipEquip` so that `OnShipEquipInfoChangeByPush` is added to the push
    /// event only once, however often equipment is reloaded.
    /// </summary>
    private bool _hasAddListern;
    /// <summary>
    /// Reused popup payload that `ModifyShipAtrri` fills with stat deltas before showing it. It is
    /// created on first use.
    /// </summary>
    public P_ShipAttrChange _shipAttrChange;
    /// <summary>
    /// Returns the live list inside `_info`, not a copy. `Remove` or index assignment through this
    /// property changes the cached fleet directly.
    /// </summary>
    public List<P_ShipInfo> UsedShips { get { return _info.all_ships; } }

    //更换船队中战舰ID队伍
    public void ChangeFleetTeamId(Dictionary<int, int> idList)
    {
        // Each ship's current `team_id`, including 0 for ships outside a team, must be a key in
        // `idList`, or the indexer throws `KeyNotFoundException`. For example, {0:0, 1:2, 2:1}
        // swaps teams 1 and 2 and leaves unassigned ships alone.
        foreach (P_ShipInfo item in UsedShips)
        {
            item.team_id = idList[item.team_id];
        }
    }

    /// <summary>
    /// Shared buffer rebuilt on every `AttackShips` read, so a list obtained earlier changes when
    /// the property is read again. `GetGuideEquipShipInfo` and `GetGuideReformShipInfo` read this
    /// buffer directly.
    /// </summary>
    List<P_ShipInfo> _attackShips = new List<P_ShipInfo>(6);
    public List<P_ShipInfo> AttackShips
    {
        get
        {
            // Clearing and refilling the same list avoids allocating on each read, at the cost of
            // the sharing described above.
            _attackShips.Clear();
            List<P_ShipInfo> used = UsedShips;
            for (int i = 0, imax = used.Count; i < imax; ++i)
            {
                P_ShipInfo info = used[i];
                if (info.status == (int)ShipStatus.Attack)
                {
                    _attackShips.Add(info);
                }
            }
            return _attackShips;
        }
    }

    /// <summary>
    /// 根据ShipId判断是否为出战战舰
    /// </summary>
    /// <param name="shipId"></param>
    /// <returns></returns>
    public bool IsAttackShip(int shipId)
    {
        // Reading `AttackShips` here refills the shared buffer as a side effect before the linear
        // id search.
        List<P_ShipInfo> attackShips = AttackShips;
        foreach (var item in attackShips)
        {
            if (item.ship_id == shipId)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Same reuse pattern as `_attackShips`: one list cleared and refilled with the `Idle`-status
    /// ships on every read.
    /// </summary>
    List<P_ShipInfo> _idleShips = new List<P_ShipInfo>();
    public List<P_ShipInfo> IdleShips
    {
        get
        {
            _idleShips.Clear();
            List<P_ShipInfo> used = UsedShips;
            for (int i = 0, imax = used.Count; i < imax; ++i)
            {
                P_ShipInfo info = used[i];
                if (info.status == (int)ShipStatus.Idle)
                {
                    _idleShips.Add(info);
                }
            }
            return _idleShips;
        }
    }

    //最大出战舰船数量
    public int MaxAtkShipSlots
    {
        get
        {
            // The getter recomputes the slot count from finished techs and writes it back into
            // `_info.max_ships`, so a value stored through the setter lasts only until the next
            // read. Tech 9002 is checked first, so a player with both techs gets 3.
            TechInfo tech = Uinfo.Instance.Tech;
            if (tech.HasFinished(9002))
            {
                _info.max_ships = 3;
            }
            else if (tech.HasFinished(9001))
            {
                _info.max_ships = 2;
            }
            else
            {
                _info.max_ships = 1;
            }
            return _info.max_ships;
        }
        set
        {
            _info.max_ships = value;
        }
    }

    public int MaxFleetCount
    {
        get
        {
            TechInfo tech = Uinfo.Instance.Tech;
            StarMeetingInfo starMeeting = Uinfo.Instance.StarMeeting;
            // The first rule that matches wins, from the highest count down. For example, a
            // level-12 player with no star meeting slot and none of the three techs gets 2; at
            // level 8 the result is 1. The result is also stored into `_info.max_fleetCount`,
            // overriding the setter.
            if (starMeeting.IsUnlockSlot(4, 6))
                _info.max_fleetCount = 6;
            else if (tech.HasFinished(21003))
                _info.max_fleetCount = 5;
            else if (tech.HasFinished(21002))
                _info.max_fleetCount = 4;
            else if (tech.HasFinished(21001))
                _info.max_fleetCount = 3;
            else if (Uinfo.Instance.Player.Info.ulevel >= 9)
                _info.max_fleetCount = 2;
            else
                _info.max_fleetCount = 1;
            return _info.max_fleetCount;
        }
        set
        {
            _info.max_fleetCount = value;
        }
    }

    public int FreeShipSlots
    {
        // Remaining slots equal the recomputed `MaxFleetCount` minus the ships in `Attack` status.
        // For example, a maximum of 4 with 3 attacking ships gives 1.
        get { return MaxFleetCount - AtkShipsNum; }
    }

    public int AtkShipsNum
    {
        get
        {
            // Counts without touching the `_attackShips` buffer, so a list returned by
            // `AttackShips` is not disturbed.
            List<P_ShipInfo> used = UsedShips;
            int count = 0;
            for (int i = 0, imax = used.Count; i < imax; ++i)
            {
                P_ShipInfo info = used[i];
                if (info.status == (int)ShipStatus.Attack)
                {
                    ++count;
                }
            }
            return count;
        }
    }

    /// <summary>
    /// Reset to false whenever a `Refresh` reply arrives. Nothing here sets it to true.
    /// </summary>
    public bool FleetInited { get; set; }

    public void Refresh(Action callback)
    {
        // Reloads the whole shipyard snapshot. The reply replaces `_info`, compares ship levels
        // against the previous snapshot, sorts the list, then runs `callback`.
        Rpc.Send<P_ShipYardInfo>("getShipYardInfo", null, (data) =>
        {
            FleetInited = false;
            // The old snapshot is kept only so that levels of previously attacking ships can be
            // compared with the fresh data.
            var old = _info;
            _info = data;
            if (old != null)
            {
                foreach (var P_ShipInfo in old.all_ships)
                {
                    if (P_ShipInfo.status == (int)ShipStatus.Attack)
                    {
                        // This lookup already runs against the new data because `_info` was
                        // swapped above. `info` is the new record and `P_ShipInfo` is the old one.
                        var info = FindShip(P_ShipInfo.ship_id);
                        if (info.ship_lv != P_ShipInfo.ship_lv)
                        {
                            EventCenter.Instance.ShipLvChanged.Broadcast();
                            // Stops at the first level change, so `ShipLvChanged` is broadcast at
                            // most once per refresh.
                            break;
                        }
                    }
                }
            }

            // Sorting happens before the callback so that callers see the list in `seq` order.
            ShipSortCompare();

            if (callback != null)
                callback();

        }, true, false, 0);
    }

    public override void Begin()
    {
        InitEvent();
    }

    private void InitEvent()
    {
        // Arena-start pushes are acted on only while the game is in the `Task` state. The fleet
        // reloads, then an open fleet dialog redraws from the new data. The soldier refresh is
        // sent at the same time and does not wait for the fleet reply.
        EventCenter.Instance.Push.AddListener((opcode, msg) =>
        {
            switch (opcode)
            {
                case (int)Proto.Opcode.OPCODE_ARENA_START:
                    {
                        if (Game.Instance.CurrentGameState != GameState.Task)
                            return;

                        Refresh(() =>
                        {
                            var d = DialogManager.GetInstanceOfDialog<_D_Fleet>();
                            if (d != null) d.Refresh();
                        });
                        Uinfo.Instance.Soldier.Refresh(null);
                    }
                    break;
            }
        });

        // After loading, every ship's tech clone view and bonus cache is rebuilt with
        // `calculateAttris` false. This seeds `_allShipTechCloneValues` without adding bonuses to
        // stats, so later `RefreshTechClonesAddValue` calls apply only the difference from these
        // seeded values.
        EventCenter.Instance.LoadingFinish.AddListener(() =>
        {
            for (int i = 0, imax = UsedShips.Count; i < imax; ++i)
            {
                int shipid = UsedShips[i].ship_id;
                RefreshShowTechClone(shipid);
                RefreshTechClonesAddValue(shipid, false);
            }
            EventCenter.Instance.UpdateFleetInfo.Broadcast();
        });
    }

    /// <summary>
    /// Linear search that returns the first ship with the id, or null when absent. Many callers
    /// dereference the result without a check, so they require the id to be in the fleet.
    /// </summary>
    public P_ShipInfo FindShip(int shipId)
    {
        List<P_ShipInfo> used = _info.all_ships;
        for (int i = 0; i < used.Count; ++i)
        {
            P_ShipInfo shipInfo = used[i];
            if (shipInfo.ship_id == shipId)
            {
                return shipInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Matches only ships in `Idle` status. Returns null when the id is absent or the ship is busy.
    /// </summary>
    public P_ShipInfo FindIdleShip(int shipId)
    {
        List<P_ShipInfo> used = _info.all_ships;
        for (int i = 0; i < used.Count; ++i)
        {
            P_ShipInfo shipInfo = used[i];

            if (shipInfo.status == (int)ShipStatus.Idle && shipInfo.ship_id == shipId)
            {
                return shipInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Busy means any status other than `Idle`, so attacking ships and every other non-idle status
    /// both match.
    /// </summary>
    public P_ShipInfo FindBusyShip(int shipGuid)
    {
        List<P_ShipInfo> used = _info.all_ships;
        for (int i = 0; i < used.Count; ++i)
        {
            P_ShipInfo shipInfo = used[i];

            if (shipInfo.status != (int)ShipStatus.Idle && shipInfo.ship_id == shipGuid)
            {
                return shipInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Does nothing when the ship is missing or not idle. Otherwise it removes the object from the
    /// cached fleet list.
    /// </summary>
    public void RemoveIdleShip(int shipId)
    {
        P_ShipInfo shipInfo = FindIdleShip(shipId);
        if (shipInfo != null)
        {
            UsedShips.Remove(shipInfo);
        }
    }

    /// <summary>
    /// Picks the damage field by ship type: 1 reads `cannon`, 2 reads `missile`, 5 reads `plane`,
    /// and both 3 and 4 read `laser`. Any other type throws.
    /// </summary>
    public int GetWeaponDmg(P_ShipInfo info)//获取武器伤害
    {
        if (info.type == 1)
        {
            return info.cannon;
        }
        else if (info.type == 2)
        {
            return info.missile;
        }
        else if (info.type == 5)
        {
            return info.plane;
        }
        else if (info.type == 3)
        {
            return info.laser;
        }
        else if (info.type == 4)
        {
            return info.laser;
        }
        else
        {
            throw new System.Exception("power error");
        }
    }

    public void RemoveUsedShip(int id)
    {
        List<P_ShipInfo> used = _info.all_ships;

        // `FindBusyShip` returns null for idle or unknown ids, so `id` must belong to a ship that
        // is not idle.
        P_ShipInfo shipInfo = FindBusyShip(id);
        int target = shipInfo.status;
        int oldSeq = shipInfo.seq;
        // A `seq` of 100 is the same value `ShipSortCompare` gives to ships with `seq` 0, so the
        // released ship sorts after ships with ordinary positions.
        shipInfo.seq = 100;
        shipInfo.status = (int)ShipStatus.Idle;
        // Closes the gap among ships sharing the released ship's former status. For example, with
        // `seq` values 1, 2 and 3, releasing the ship at 2 turns the 3 into 2.
        for (int i = 0; i < used.Count; ++i)
        {
            P_ShipInfo se = used[i];
            if (se.status == target && se.seq > oldSeq)
            {
                se.seq -= 1;
            }
        }
    }

    /// <summary>
    /// After the server accepts the change, the local list is reordered and sorted, then the
    /// equipment of the affected ships is fetched again. Stats are corrected from the difference
    /// between the old and new equipment lists.
    /// </summary>
    public void SwitchToAtk(int shipId, int replaceShipId, int teamId, int removeEquip, Action callback = null)//如果舰队已满，要交换上去 replaceShipId为0为解除认证
    {
        Rpc.SendWithTouchBlocking<P_FleetChange>("battleShipEnableAtk", Json.ToJsonString(new object[] { shipId, replaceShipId, teamId, removeEquip }), (data) =>
        {
            // The ship being replaced is passed first. A `replaceShipId` of 0 takes the branch of
            // `Switch2PosOfShips` that appends `shipId` to the team.
            Switch2PosOfShips(replaceShipId, shipId, teamId);

            // `Switch2PosOfShips` only swaps `seq` values and list slots, so this sort is what
            // settles the final display order.
            ShipSortCompare();

            if (removeEquip == 1)
            {
                // Snapshots the old list before the refetch. `ForceRefreshShipEquip` stores a new
                // list object under the key, so this reference keeps the pre-change items needed
                // to subtract their stats.
                List<P_ShipEquip> oldReplaceEquipList = _equipDic.ContainsKey(replaceShipId) ? _equipDic[replaceShipId] : new List<P_ShipEquip>();
                ForceRefreshShipEquip(replaceShipId, newEquipList =>
                {
                    MotifyEquipTakeOff(replaceShipId, oldReplaceEquipList, newEquipList);
                    // Gets the config clone with type 0 and pro 0 for the ship.
                    // `MotifyTechCloneEquipTakeOff` returns at once if that lookup gives null.
                    MotifyTechCloneEquipTakeOff(Cfg.ShipTechClone.GetShipTechClone(replaceShipId, 0, 0));
                    Uinfo.Instance.ShipYard.RefreshShowTechClone(replaceShipId);
                    Uinfo.Instance.ShipYard.RefreshTechClonesAddValue(replaceShipId);
                });
            }
            List<P_ShipEquip> oldEquipList = _equipDic.ContainsKey(shipId) ? _equipDic[shipId] : new List<P_ShipEquip>();
            // The warehouse entry (key 0) is reloaded with no callback, since equipment may have
            // moved there.
            ForceRefreshShipEquip(0, null);
            ForceRefreshShipEquip(shipId, newEquipList =>
            {
                MotifyEquipTakeOff(shipId, oldEquipList, newEquipList);
                MotifyTechCloneEquipTakeOff(Cfg.ShipTechClone.GetShipTechClone(shipId, 0, 0));
                Uinfo.Instance.ShipYard.RefreshShowTechClone(shipId);
                Uinfo.Instance.ShipYard.RefreshTechClonesAddValue(shipId);
            });

            // The dialog closes and `ChangeFleetAtk` fires right away, before the equipment
            // refetches above have replied.
            DialogManager.CloseDialog<_D_Top_ChangeFleet>();
            EventCenter.Instance.ChangeFleetAtk.Broadcast();
            if (callback != null) callback();
        });
    }

    public void RecoverSoldier(int id, Action callback, Action<string> failedAction = null)
    {
        // The reply is an array: element 0 equal to 1 means success and element 1 carries the
        // payload. Otherwise element 1 is a message translated for `failedAction`. On success the
        // ship's `hp` is set to the returned soldier count.
        Rpc.SendWithTouchBlocking("addSoldierForShip", Json.ToJsonString(new object[] { id }), (JsonData data) =>
        {
            if ((int)data[0] == 1)
            {
                P_AddSoliderToShip a = Rpc.ToObject<P_AddSoliderToShip>(data[1]);
                FindShip(id).hp = a.soldier;
                Uinfo.Instance.Soldier.Refresh(null);
                if (callback != null)
                    callback();
            }
            else
            {
                if (failedAction != null)
                    failedAction(Lang.TranslateJsonString(data[1].ToString()));
            }
        });
    }

    public void openAutoGiveSoldier()
    {

    }

    //----------------------------------equip--------------------------------------
    public void RefreshAllShipEquip(Action callback)
    {
        // The push handler is attached on the first call only; later reloads reuse it.
        if (!_hasAddListern)
        {
            EventCenter.Instance.Push.AddListener(OnShipEquipInfoChangeByPush);
            _hasAddListern = true;
        }
        Rpc.SendWithTouchBlocking<List<P_ShipEquip>>("getAllShipEquipInfo", null, (data) =>
        {
            // The cache is cleared first, so calling this again does not add duplicates.
            _equipDic.Clear();
            // Groups the flat reply by `uship_id`. Items with `uship_id` 0 land in the warehouse
            // list under key 0.
            for (int i = 0, imax = data.Count; i < imax; ++i)
            {
                P_ShipEquip info = data[i];
                if (!_equipDic.ContainsKey(info.uship_id))
                    _equipDic.Add(info.uship_id, new List<P_ShipEquip>());
                _equipDic[info.uship_id].Add(info);
            }
            if (callback != null) callback();
        });
    }

    /// <summary>
    /// Answers from the cache when the ship's list is loaded; the callback then receives the live
    /// cached list. Only the network path broadcasts `ShipEquipUpgrade` and `ShipAttributeChanged`.
    /// </summary>
    public void RefreshShipEquip(int id, Action<List<P_ShipEquip>> callback)
    {
        if (_equipDic.ContainsKey(id))
        {
            if (callback != null) callback(_equipDic[id]);
        }
        else
        {
            Rpc.SendWithTouchBlocking<List<P_ShipEquip>>("getShipEquipInfo", Json.ToJsonString(new object[] { id }), (data) =>
            {
                _equipDic.Add(id, data);
                EventCenter.Instance.ShipEquipUpgrade.Broadcast(0);
                EventCenter.Instance.ShipAttributeChanged.Broadcast();
                if (callback != null) callback(data);
            });
        }
    }

    public void PutOnEquip(int shipId, int slot, P_ShipEquip equip, P_ShipEquip r_equip, Action callback = null)
    {
        // Sends 0 as the replaced item id when the slot was empty.
        int target = r_equip == null ? 0 : r_equip.ue_id;
        Rpc.SendWithTouchBlocking<P_ShipInfo>("putOnEquip", Json.ToJsonString(new object[] { slot, shipId, equip.ue_id, target }), (data) =>
        {
            // The displaced item moves to the warehouse list with owner and slot reset to 0.
            if (r_equip != null)
            {
                _equipDic[r_equip.uship_id].Remove(r_equip);
                r_equip.uship_id = 0;
                r_equip.uship_slot = 0;
                GetShipEquip(0).Add(r_equip);
            }
            // The item is removed from its current owner's list, found by its old `uship_id`,
            // before that id is overwritten. Swapping these lines would remove it from the wrong
            // list.
            _equipDic[equip.uship_id].Remove(equip);
            equip.uship_id = shipId;
            equip.uship_slot = slot;
            GetShipEquip(shipId).Add(equip);
            // The reply is the updated ship. `ModifyShipAtrri` shows the stat delta and copies the
            // new stats.
            ModifyShipLocalAtrri(data.ship_id, data);
            EventCenter.Instance.ShipEquipUpgrade.Broadcast(0);
            EventCenter.Instance.ShipAttributeChanged.Broadcast();
            if (callback != null) callback();
        });
    }

    public void TakeOffEquip(P_ShipEquip equip, Action callback = null)
    {
        Rpc.SendWithTouchBlocking<P_ShipInfo>("takeOffEquip", Json.ToJsonString(new object[] { equip.ue_id }), (data) =>
        {
            // Uses the item's current owner id to find its list before the owner is reset to 0.
            GetShipEquip(equip.uship_id).Remove(equip);
            equip.uship_id = 0;
            equip.uship_slot = 0;
            GetShipEquip(0).Add(equip);
            ModifyShipLocalAtrri(data.ship_id, data);
            EventCenter.Instance.ShipEquipUpgrade.Broadcast(0);
            EventCenter.Instance.ShipAttributeChanged.Broadcast();
            if (callback != null) callback();
        });
    }

    public void AddEquip(int id)
    {
        // A pending item held in the `Temp` store is appended to its owner's list. If none is
        // pending, the warehouse is reloaded instead.
        var info = Uinfo.Instance.Temp.PopEquipInfo(id);
        if (info != null)
        {
            GetShipEquip(info.uship_id).Add(info);
        }
        else
        {
            ForceRefreshShipEquip(0, null);
        }
    }

    /// <summary>
    /// Applies a net stat change: the config stats of every old item are subtracted, then those of
    /// every new item are added. For example, an item with firepower 30 replaced by one with 45
    /// raises firepower by 15. The ship must be in the fleet.
    /// </summary>
    private void MotifyEquipTakeOff(int shipid, List<P_ShipEquip> oldEquipList, List<P_ShipEquip> newEquipList)
    {
        P_ShipInfo shipInfo = FindShip(shipid);
        foreach (var old in oldEquipList)
        {
            var oldData = Cfg.Equip.GetEquipData(old.id);
            shipInfo.SetFirePower(shipInfo.GetFirePower() - oldData.GetFirePower());
            shipInfo.shield -= oldData.shield;
            shipInfo.anti_aircraft -= oldData.anti_aircraft;
            shipInfo.hp_max -= oldData.hp;
        }
        foreach (var newEquip in newEquipList)
        {
            var newData = Cfg.Equip.GetEquipData(newEquip.id);
            shipInfo.SetFirePower(shipInfo.GetFirePower() + newData.GetFirePower());
            shipInfo.shield += newData.shield;
            shipInfo.anti_aircraft += newData.anti_aircraft;
            shipInfo.hp_max += newData.hp;
        }
    }

    //----------------------------helper--------------------
    private void OnShipEquipInfoChangeByPush(int opCode, string data)
    {
        // Pushes that arrive before the first `Refresh` are ignored. An equipment-change push
        // reloads only the warehouse list.
        if (_info == null)
            return;
        switch (opCode)
        {
            case (int)Proto.Opcode.OPCODE_SHIP_EQUIP_CHANGE:
                {
                    ForceRefreshShipEquip(0, null);
                }
                break;
        }
    }

    public bool IsDataOverdue(int shipid, int lv)
    {
        // Side effect: an empty list is cached for a ship with no entry, so `GetShipEquip` and
        // `CheckTechCloneCondition` later see an empty ship instead of a missing one.
        if (!_equipDic.ContainsKey(shipid))
            _equipDic.Add(shipid, new List<P_ShipEquip>());
        var equipList = _equipDic[shipid];
        var uniqueCount = equipList.GroupBy(x => x.uship_slot).Count();
        // Expected slot count is the level divided by 10, capped at 9. For example, level 47
        // expects 4, so 3 distinct occupied slots return false. Level 120 expects 9.
        int targetCount = lv / 10 > 9 ? 9 : lv / 10;
        if (uniqueCount < targetCount)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Always asks the server, bypassing the cache. The reply becomes a new list object under the
    /// key, so references taken earlier keep the old items. `ShipNewEquip` carries the id, with 0
    /// meaning the warehouse.
    /// </summary>
    public void ForceRefreshShipEquip(int id, Action<List<P_ShipEquip>> callback)
    {
        Rpc.SendWithTouchBlocking<List<P_ShipEquip>>("getShipEquipInfo", Json.ToJsonString(new object[] { id }), (data) =>
        {
            if (_equipDic.ContainsKey(id))
            {
                _equipDic[id] = data;
            }
            else
            {
                _equipDic.Add(id, data);
            }

            EventCenter.Instance.ShipNewEquip.Broadcast(id);
            if (callback != null)
                callback(data);
        });
    }

    /// <summary>
    /// On a miss an empty list is created and stored, so the returned list is always the live
    /// cached one and items added to it persist.
    /// </summary>
    public List<P_ShipEquip> GetShipEquip(int shipId)
    {
        if (_equipDic.ContainsKey(shipId))
        {
            return _equipDic[shipId];
        }
        else
        {
            _equipDic.Add(shipId, new List<P_ShipEquip>());
            return _equipDic[shipId];
        }
    }

    /// <summary>
    /// Unlike the one-argument overload, this never creates an entry. It returns null for an
    /// unknown ship or item.
    /// </summary>
    public P_ShipEquip GetShipEquip(int ship_id, int ue_id)
    {
        if (_equipDic.ContainsKey(ship_id))
        {
            var list = _equipDic[ship_id];
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                if (item.ue_id == ue_id)
                {
                    return item;
                }
            }
        }
        return null;
    }

    public int GetShipQua(int shipid)
    {
        // Requires the ship to exist; `FindShip` returns null otherwise.
        P_ShipInfo shipInfo = FindShip(shipid);
        return shipInfo.qua;
    }

    //----------------------------shiplv up--------------------------------------
    public void ReformShip(int shipid, Action callback)
    {
        // The reply is the ship after the upgrade. Routing it through `ModifyShipReformAtrri`
        // shows the stat popup and then copies the new values.
        Rpc.SendWithTouchBlocking<P_ShipInfo>("upgradeShip", Json.ToJsonString(new object[] { shipid }), (info) =>
        {
            ModifyShipReformAtrri(info.ship_id, info);

            if (callback != null)
                callback();
        });
    }

    public void UpGradeEquip(int ue_id, int shipid, EquipType etype, int model, int star, int addValue, int slot, Action callback)
    {
        // The reply carries the updated ship and the consumed items. The items are applied through
        // `AddItem`, the ship stats are copied, and the item's `model` is raised by one locally.
        // `_equipDic` must already hold `shipid`.
        Rpc.SendWithTouchBlocking<P_ShipEquipUpgrade>("upgradeEquip", Json.ToJsonString(new object[] { ue_id }), data =>
        {
            var ship_info = data.ship_detail;
            Uinfo.Instance.AddItem(data.need_items);
            ModifyShipLocalAtrri(shipid, ship_info);
            ModifyEquipAtrri(_equipDic[shipid], ue_id);

            // Broadcasts the slot number so listeners can tell which slot was upgraded.
            EventCenter.Instance.ShipEquipUpgrade.Broadcast(slot);
            EventCenter.Instance.ShipAttributeChanged.Broadcast();
            if (callback != null)
                callback();
        });
    }

    public void UpgradeShip(int shipid, int itemid, int costType, int count, Action callback)
    {
        P_ShipInfo shipInfo = FindShip(shipid);
        Debug.Assert(shipInfo != null, "shipInfo should not null");

        // Checked on the client before any request is sent: a ship whose level already equals or
        // exceeds the commander's level gets an alert and no request.
        if (shipInfo.ship_lv >= Uinfo.Instance.Player.Info.ulevel)
        {
            Alert.Ok(Lang.Get("战舰等级不能超过指挥官等级"));
            return;
        }

        Rpc.SendWithTouchBlocking<P_ShipUpgrade>("upgradeShipLv", Json.ToJsonString(new object[] { shipid, itemid, costType, count }), (message) =>
        {
            P_ShipInfo pInfo = message.ship_info;

            // A `costType` of 1 skips the local gold deduction. Any other value subtracts the
            // `gold` returned by the server.
            if (costType != 1)
                Uinfo.Instance.Player.AddGold(-message.gold);

            JDDebug.Dump("指定战舰" + pInfo.ship_id + " " + pInfo.status);

            for (int i = 0; i < UsedShips.Count; ++i)
            {
                P_ShipInfo usedShip = UsedShips[i];

                if (usedShip.ship_id == pInfo.ship_id)
                {
                    JDDebug.Dump("找到了指定升级战舰");
                    // The list slot now holds the reply object. `usedShip` still refers to the old
                    // object, so `oldLevel` below is the level before the upgrade. Other
                    // references to the old object no longer track the fleet.
                    UsedShips[i] = pInfo;
                    var oldLevel = usedShip.ship_lv;
                    var newLevel = pInfo.ship_lv;
                    if (oldLevel != newLevel)
                    {
                        EventCenter.Instance.ShipLvChanged.Broadcast();
                        EventCenter.Instance.ShipAttributeChanged.Broadcast();
                    }
                    break;
                }
            }

            // `ShipExpChanged` is broadcast even when no level changed and even if the ship was
            // not found in the list.
            EventCenter.Instance.ShipExpChanged.Broadcast();
            if (callback != null)
                callback();
        });
    }

    public bool CanUpgradeShipModel(int shipid)
    {
        // The gates run in order: commander level below `UnlockReformLv` (20), upgrading disabled
        // on the ship, already at maximum quality and star level, or a pick count of 0. Any of
        // these returns false before the bag is read.
        if (Uinfo.Instance.Player.Info.ulevel < UnlockReformLv)
        {
            return false;
        }

        P_ShipInfo shipInfo = FindShip(shipid);
        if (shipInfo.disable_update_star == 1)
        {
            return false;
        }

        if (shipInfo.qua == shipInfo.GetMaxQua() && shipInfo.star_lv == shipInfo.max_star_lv)
        {
            return false;
        }

        int needNum = Cfg.Ship.GetNextLvPickNum(shipInfo.ship_id, shipInfo.star_lv);

        if (needNum == 0)
            return false;

        // Compares the bag count of the ship's config item with the pick count for the next star.
        // A missing bag entry counts as 0.
        P_ItemInBag item = Uinfo.Instance.Bag.GetItem(Cfg.Ship.GetPlayerShipData(shipInfo.ship_id).itemid);
        int ownNum = item != null ? item.count : 0;

        return ownNum >= needNum;
    }

    public bool CanUpgradeEquip(int shipid)
    {
        //1、先检查身上是否有模型可升级的装备
        List<P_ShipEquip> equips = GetShipEquip(shipid);
        List<P_ShipEquip> warehouse = Uinfo.Instance.ShipYard.GetShipEquip(0);

        bool[] shipEquipSet = new bool[9];
        for (int i = 0; i < equips.Count; ++i)
        {
            P_ShipEquip equip = equips[i];
            // `uship_slot` must be 1 to 9 to index this array, so an item with slot 0 or above 9
            // throws here.
            shipEquipSet[equip.uship_slot - 1] = true;

            if (Cfg.Equip.IsLvUpEnough(equip.e_id, equip.model))
            {
                return true;
            }
        }

        //2、否则检查仓库是否有更高阶的装备
        List<int> shipEquipPos = Cfg.Ship.GetEquipPosUnlockOrder(shipid).GetRange(0, Cfg.Equip.UnlockEquipSlotNum(Uinfo.Instance.ShipYard.GetShipLv(shipid)));

        // The unlocked positions are the first N entries of the ship's unlock order, with N
        // derived from the ship level. Positions occupied by equipped items are removed, leaving
        // only empty unlocked positions.
        for (int i = 0; i < equips.Count; ++i)
        {
            P_ShipEquip equip = equips[i];
            int pos = Cfg.Ship.GetEquipPos(shipid, equip.uship_slot);
            if (shipEquipPos.Contains(pos))
            {
                shipEquipPos.Remove(pos);
            }
        }

        // True if any warehouse item's `e_id` equals the equipment type of an empty unlocked
        // position. For example, an empty position needing type 3 and a warehouse item with `e_id`
        // 3 returns true.
        for (int i = 0; i < shipEquipPos.Count; ++i)
        {
            int type = (int)Cfg.Ship.GetEquipType(shipid, shipEquipPos[i]);
            foreach (P_ShipEquip item in warehouse)
            {
                if ((int)(item.e_id) == type)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public bool CanSwitchBetterEquip(int shipid)
    {
        // Returns false when either the ship's list or the warehouse is not loaded, or the
        // warehouse is empty. No request is made.
        if (!_equipDic.ContainsKey(shipid))
            return false;

        if (!_equipDic.ContainsKey(0) || _equipDic[0].Count == 0)
            return false;

        Dictionary<EquipType, int> type2ModelDic = new Dictionary<EquipType, int>();//<e_id, model>
        // Keeps the highest `model` per equipment type in the warehouse. For example, warehouse
        // items of one type with models 2 and 5 record 5.
        foreach (var info in _equipDic[0])
        {
            EquipType eid = info.e_id;
            if (!type2ModelDic.ContainsKey(eid))
            {
                type2ModelDic.Add(eid, info.model);
            }
            else if (type2ModelDic[eid] < info.model)
            {
                type2ModelDic[eid] = info.model;
            }
        }

        var shipEquipList = _equipDic[shipid];
        foreach (var item in shipEquipList)
        {
            EquipType eid = item.e_id;
            // True as soon as an equipped item's type has a strictly higher model in the
            // warehouse. With the example above, an equipped model 3 of that type returns true.
            if (type2ModelDic.ContainsKey(eid) && type2ModelDic[eid] > item.model)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Forwards unchanged to `ModifyShipAtrri`, the same as `ModifyShipLocalAtrri`.
    /// </summary>
    public void ModifyShipReformAtrri(int guid, P_ShipInfo info)
    {
        ModifyShipAtrri(guid, info);
    }

    public void ModifyShipLocalAtrri(int guid, P_ShipInfo info)
    {
        ModifyShipAtrri(guid, info);
    }

    /// <summary>
    /// Computes reply-minus-local deltas for the popup first, then copies the reply's stats onto
    /// the cached ship. Copying first would make every delta 0. Fields not listed, such as
    /// `team_id`, `seq` and `tech_clone`, keep their local values.
    /// </summary>
    public void ModifyShipAtrri(int guid, P_ShipInfo info)
    {
        P_ShipInfo shipInfo = FindShip(guid);

        if (_shipAttrChange == null) _shipAttrChange = new P_ShipAttrChange();

        _shipAttrChange.ship_id = guid;

        // The shared object is reused, so both firepower fields are zeroed before one of them is
        // set for this call.
        _shipAttrChange.laser = 0;
        _shipAttrChange.aircraft = 0;

        // Types 1, 3 and 4 report their firepower delta in `laser`; types 5 and 2 report theirs in
        // `aircraft`. For a type outside 1 to 5 both stay 0 and firepower is not copied below.
        if (info.type == 1)
        {
            _shipAttrChange.laser = info.cannon - shipInfo.cannon;
        }
        else if (info.type == 3 || info.type == 4)
        {
            _shipAttrChange.laser = info.laser - shipInfo.laser;
        }
        else if (info.type == 5)
        {
            _shipAttrChange.aircraft = info.plane - shipInfo.plane;
        }
        else if (info.type == 2)
        {
            _shipAttrChange.aircraft = info.missile - shipInfo.missile;
        }

        // For example, a reply shield of 120 against a local 100 shows +20.
        _shipAttrChange.shield = info.shield - shipInfo.shield;
        _shipAttrChange.anti_aircraft = info.anti_aircraft - shipInfo.anti_aircraft;
        _shipAttrChange.hp_change = info.hp_max - shipInfo.hp_max;

        MessageManager.Show(_shipAttrChange);

        shipInfo.ship_lv = info.ship_lv;
        shipInfo.star_lv = info.star_lv;
        shipInfo.qua = info.qua;

        shipInfo.shield = info.shield;
        shipInfo.ship_exp = info.ship_exp;
        shipInfo.status = info.status;
        shipInfo.anti_aircraft = info.anti_aircraft;
        shipInfo.atk_interval = info.atk_interval;
        shipInfo.gold = info.gold;
        shipInfo.hp = info.hp;
        shipInfo.hp_max = info.hp_max;
        shipInfo.in_attack = info.in_attack;
        shipInfo.miss = info.miss;
        shipInfo.disable_update_star = info.disable_update_star;

        if (info.type == 1)
        {
            shipInfo.SetFirePower(info.cannon);
        }
        else if (info.type == 3 || info.type == 4)
        {
            shipInfo.SetFirePower(info.laser);
        }
        else if (info.type == 5)
        {
            shipInfo.SetFirePower(info.plane);
        }
        else if (info.type == 2)
        {
            shipInfo.SetFirePower(info.missile);
        }
    }

    /// <summary>
    /// Raises the matching item's `model` by one and stops. If `ue_id` is not in the list it throws
    /// `KeyNotFoundException`.
    /// </summary>
    private void ModifyEquipAtrri(List<P_ShipEquip> equipList, int ue_id)
    {
        int e_id = 0;
        for (int i = 0; i < equipList.Count; ++i)
        {
            P_ShipEquip equip = equipList[i];
            if (equip.ue_id == ue_id)
            {
                equip.model++;
                return;
            }
        }

        throw new System.Collections.Generic.KeyNotFoundException("cannot find the upgrade equip: " + e_id + "|" + ue_id);
    }

    //------------------------------------fleet------------------------
    public void AddShip(int shipId, bool blockShowShip = false)
    {
        // A ship waiting in the `Temp` store is appended only if it is not already in the fleet,
        // and only then is `AddNewShip` broadcast. Without a pending ship, the whole shipyard
        // reloads and the display and broadcast run in the refresh callback.
        P_ShipInfo shipInfo = Uinfo.Instance.Temp.PopShipInfo(shipId);

        if (shipInfo != null)
        {
            if (FindShip(shipId) == null)
            {
                _info.all_ships.Add(shipInfo);
                EventCenter.Instance.AddNewShip.Broadcast(shipId);
            }
            if (!blockShowShip)
            {
                // When the display dialog is already open, the ship is queued with `OnNextShow`;
                // otherwise the dialog opens showing it.
                if (DialogManager.IsDialogShown("_D_ShipDisplay"))
                {
                    DialogManager.Show<_D_ShipDisplay>().OnNextShow(shipId);
                }
                else
                {
                    DialogManager.Show<_D_ShipDisplay>().OnShow(shipId);
                }
            }
        }
        else
        {
            Action showDrama = () =>
                {
                    if (!blockShowShip)
                    {
                        if (DialogManager.IsDialogShown("_D_ShipDisplay"))
                        {
                            DialogManager.Show<_D_ShipDisplay>().OnNextShow(shipId);
                        }
                        else
                        {
                            DialogManager.Show<_D_ShipDisplay>().OnShow(shipId);
                        }
                    }
                    // On this path `AddNewShip` fires after every reload, even if the ship was
                    // already known.
                    EventCenter.Instance.AddNewShip.Broadcast(shipId);
                };
            Refresh(showDrama);
        }
    }

    void Switch2PosOfShips(int id1, int id2, int teamId)
    {
        List<P_ShipInfo> used = _info.all_ships;

        int index1 = -1;
        int index2 = -1;

        P_ShipInfo shipInfo1 = null;
        P_ShipInfo shipInfo2 = null;

        // `id2` is the ship entering the team and must be nonzero. `id1` of 0 means no ship is
        // displaced.
        if (id2 == 0)
        {
            throw new Exception("switch ship wrong, id2 = 0");
        }

        if (id1 == 0)
        {
            P_ShipInfo shipInfo = FindShip(id2);

            int oldTeam = shipInfo.team_id;
            int oldSeq = shipInfo.seq;

            used.Remove(shipInfo);
            // Moves the ship to the end of the list. The `seq` it gets below makes its final
            // position after sorting.
            used.Add(shipInfo);

            // Counts ships already carrying `teamId`, including this ship if it was in that team.
            // For example, two other ships in `teamId` give `seq` 3.
            int maxSeq = 0;
            for (int i = 0; i < used.Count; ++i)
            {
                P_ShipInfo si = used[i];
                if (si.team_id == teamId)
                {
                    ++maxSeq;
                }
            }

            shipInfo.seq = maxSeq + 1;
            shipInfo.team_id = teamId;
            shipInfo.status = (int)ShipStatus.Attack;

            // A former `team_id` of 0 means the ship was in no team, so no `seq` gap needs
            // closing.
            if (oldTeam != 0)
            {
                for (int i = 0; i < used.Count; ++i)
                {
                    P_ShipInfo si = used[i];
                    if (si.team_id == oldTeam && si.seq > oldSeq)
                    {
                        si.seq -= 1;
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < used.Count; ++i)
            {
                P_ShipInfo shipInfo = used[i];

                if (shipInfo.ship_id == id1)
                {
                    index1 = i;
                    shipInfo1 = shipInfo;
                }
                else if (shipInfo.ship_id == id2)
                {
                    shipInfo2 = shipInfo;
                    index2 = i;
                }
            }

            if (index1 == -1 || index2 == -1)
            {
                throw new Exception("switch ship wrong, shipIds = " + id1 + " and " + id2);
            }

            // The two objects trade list slots through remove-and-insert at the recorded indexes.
            // `SwitchToAtk` re-sorts by `seq` afterwards.
            used.Remove(shipInfo1);
            used.Insert(index2, shipInfo1);

            used.Remove(shipInfo2);
            used.Insert(index1, shipInfo2);

            // These temporaries hold `shipInfo1`'s `seq` and `status`, which are then exchanged
            // with `shipInfo2`'s.
            int oldTeam = shipInfo1.seq;
            int oldSeq = shipInfo1.status;

            shipInfo1.seq = shipInfo2.seq;
            shipInfo1.status = shipInfo2.status;

            shipInfo2.seq = oldTeam;
            shipInfo2.status = oldSeq;

            // The displaced ship takes over the incoming ship's former team, or 0 when it had
            // none. The incoming ship joins `teamId`.
            if (shipInfo2.team_id != 0)
            {
                shipInfo1.team_id = shipInfo2.team_id;
            }
            else
            {
                shipInfo1.team_id = 0;
            }

            shipInfo2.team_id = teamId;
        }
    }

    private void ShipSortCompare()
    {
        // The comparator rewrites `seq` 0 to 100 on the objects themselves, so unplaced ships sort
        // after ships with real positions. Ties on `seq` put the higher `star_lv` first, then the
        // higher `ship_lv`. For example, a ship with `seq` 2 precedes two unplaced ships, and of
        // those the one with 5 stars precedes the one with 3.
        _info.all_ships.Sort(delegate (P_ShipInfo a, P_ShipInfo b)
        {
            a.seq = a.seq == 0 ? 100 : a.seq;
            b.seq = b.seq == 0 ? 100 : b.seq;
            if (a.seq < b.seq)
            {
                return -1;
            }
            else if (a.seq > b.seq)
            {
                return 1;
            }
            else
            {
                if (a.star_lv > b.star_lv)
                {
                    return -1;
                }
                else if (a.star_lv == b.star_lv)
                {
                    if (a.ship_lv > b.ship_lv)
                    {
                        return -1;
                    }
                    else if (a.ship_lv < b.ship_lv)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 1;
                }
            }
        });
    }

    public P_ShipInfo GetGuideEquipShipInfo(int model, int star)
    {
        // Iterates the `_attackShips` buffer as last filled by the `AttackShips` getter. It is
        // empty until that getter has run at least once.
        for (int i = 0; i < _attackShips.Count; ++i)
        {
            P_ShipInfo shipInfo = _attackShips[i];

            var equips = GetShipEquip(shipInfo.ship_id);

            // `ship_lv / 10` is integer division before the floor, so level 37 expects 3 items. A
            // ship with fewer equipped items is returned at once.
            if (equips.Count < Mathf.Floor(shipInfo.ship_lv / 10))
            {
                return shipInfo; 
            }

            bool result = true;
            // Each item must have a higher `model`, or an equal `model` with at least `star`
            // stars. The first item that falls short makes this ship the result. For example, with
            // `model` 4 and `star` 2, an item of model 4 with 1 star fails.
            for (int j = 0; j < equips.Count; ++j)
            {
                P_ShipEquip e = equips[j];

                if (e.model > model)
                {
                    result = true;
                }
                else if (e.model < model)
                {
                    result = false;
                }
                else
                {
                    result = e.star >= star;
                }

                if (!result)
                {
                    break;
                }
            }

            if (!result)
            {
                return shipInfo;
            }
        }
        return null;
    }

    public P_ShipInfo GetGuideReformShipInfo(int starLv)
    {
        // Returns the first buffered attack ship whose `star_lv` is below `starLv`, or null if all
        // meet it. It uses the same buffer caveat as `GetGuideEquipShipInfo`.
        for (int i = 0; i < _attackShips.Count; ++i)
        {
            P_ShipInfo shipInfo = _attackShips[i];

            bool result;
            if (shipInfo.star_lv >= starLv)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            if (!result)
            {
                return shipInfo;
            }
        }
        return null;
    }

    public bool HasShip(int shipid)
    {
        // Same id search as `FindShip`, returned as a bool.
        for (int i = 0; i < UsedShips.Count; ++i)
        {
            if (UsedShips[i].ship_id == shipid)
            {
                return true;
            }
        }
        return false;
    }

    public int GetShipLv(int shipId)
    {
        // Requires the ship to exist, unlike `GetShipTeamId`, which returns -1 for an unknown id.
        return FindShip(shipId).ship_lv;
    }

    public int GetShipTeamId(int shipId)
    {
        P_ShipInfo shipInfo = FindShip(shipId);
        if (shipInfo != null)
            return shipInfo.team_id;
        return -1;
    }

    //----------------------------------techclone----------------------------------------
    public readonly int UnlockReformLv = 20;
    /// <summary>
    /// [shipid,[cloneid,techclone]]
    /// </summary>
    private readonly Dictionary<int, Dictionary<string, cfg_ship_tech_clone>> _allShipTechClones =
        new Dictionary<int, Dictionary<string, cfg_ship_tech_clone>>();
    /// <summary>
    /// Per ship, the summed attribute bonuses of all active tech clones.
    /// `RefreshTechClonesAddValue` uses the previous entry as the baseline, so only the difference
    /// is added to stats.
    /// </summary>
    private readonly Dictionary<int, Dictionary<ShipAttributeType, int>> _allShipTechCloneValues =
        new Dictionary<int, Dictionary<ShipAttributeType, int>>();
    /// <summary>
    /// Format pattern: the clone type, a literal pipe, then one digit. For type 2 it becomes
    /// `2\|[0-9]` and matches `2|3` inside `1|0,2|3`.
    /// </summary>
    private string _regexEquipTechClone = "{0}\\|[0-9]";

    public void ActiveTechClone(int shipid, string cloneid, Action callback)
    {
        Rpc.SendWithTouchBlocking("openShipTechClone", Json.ToJsonString(new object[] { shipid, cloneid }),
            data =>
            {
                // A nonzero element 0 means success. Element 1 holds the failure message
                // otherwise.
                if ((int)data[0] != 0)
                {
                    // Requires the ship's tech clone view to be cached and to contain `cloneid`,
                    // or the indexer throws.
                    _allShipTechClones[shipid][cloneid].state = TechCloneStateType.Actived;

                    var shipInfo = FindShip(shipid);
                    cfg_ship_tech_clone techClone = Cfg.ShipTechClone.GetShipTechClone(cloneid);

                    string newTC = (techClone.type + "|" + techClone.pro_id);
                    string oldTC = (techClone.type + "|" + (techClone.pro_id - 1));
                    // Activating level N of a type replaces the `type|N-1` entry when present,
                    // otherwise appends `type|N`. For example, `1|0,3|2` with type 3 level 3
                    // becomes `1|0,3|3`, and an empty string becomes `3|3`.
                    if (!string.IsNullOrEmpty(shipInfo.tech_clone) && shipInfo.tech_clone.Contains(oldTC))
                    {
                        shipInfo.tech_clone = shipInfo.tech_clone.Replace(oldTC, newTC);
                    }
                    else
                    {
                        shipInfo.tech_clone += (string.IsNullOrEmpty(shipInfo.tech_clone) ? "" : ",") + newTC;
                    }

                    // The view is rebuilt first so states reflect the new string. Then the bonus
                    // refresh adds the net stat gain to the ship.
                    RefreshShowTechClone(shipid);

                    //计算舰船科技对属性的加持
                    RefreshTechClonesAddValue(shipid);

                    ShipAttributeType type = shipInfo.GetShipPowerType();
                    ShipAttributeType shield = ShipAttributeType.Shield;
                    ShipAttributeType anti_air = ShipAttributeType.AntiAir;
                    ShipAttributeType hp = ShipAttributeType.Hp;

                    Dictionary<ShipAttributeType, int> newAttriDic = Cfg.ShipTechClone.GetShipTechClone(cloneid).GetAttri();
                    // For levels above 0, the popup shows only the gain over the previous level.
                    // For example, a level giving shield 50 over one giving 30 shows +20. Every
                    // key in the previous level's attributes must also exist in the new one.
                    if (techClone.pro_id != 0)
                    {
                        cfg_ship_tech_clone previous = Cfg.ShipTechClone.GetShipTechClone(shipid, techClone.type, techClone.pro_id - 1);
                        Dictionary<ShipAttributeType, int> previousAttriDic = Cfg.ShipTechClone.GetShipTechClone(previous.id).GetAttri();
                        foreach (KeyValuePair<ShipAttributeType, int> item in previousAttriDic)
                        {
                            newAttriDic[item.Key] -= item.Value;
                        }
                    }

                    // Only the firepower field matching the ship's power type gets a value; the
                    // other stays 0.
                    P_ShipAttrChange attributeChange = new P_ShipAttrChange
                    {
                        ship_id = shipid,
                        laser = type == ShipAttributeType.Laser ? (newAttriDic.ContainsKey(type) ? newAttriDic[type] : 0) : 0,
                        aircraft = type == ShipAttributeType.AirCraft ? (newAttriDic.ContainsKey(type) ? newAttriDic[type] : 0) : 0,
                        anti_aircraft = newAttriDic.ContainsKey(anti_air) ? newAttriDic[anti_air] : 0,
                        shield = newAttriDic.ContainsKey(shield) ? newAttriDic[shield] : 0,
                        hp_change = newAttriDic.ContainsKey(hp) ? newAttriDic[hp] : 0,
                    };

                    MessageManager.Show(attributeChange);

                    if (callback != null)
                        callback();
                }
                else
                {
                    Alert.Ok(Lang.TranslateJsonString((string)data[1]));
                }
            });
    }

    public Dictionary<string, cfg_ship_tech_clone> GetShowTechClone(int shipid)
    {
        // Cache-first: the view is built on the first request for a ship only.
        if (_allShipTechClones.ContainsKey(shipid))
            return _allShipTechClones[shipid];

        return RefreshShowTechClone(shipid);
    }

    public Dictionary<ShipAttributeType, int> GetTechClonesAddValue(int shipid)
    {
        // Cache-first, like `GetShowTechClone`. On a miss the bonuses are computed and, with the
        // default argument, also added to the ship's stats.
        if (_allShipTechCloneValues.ContainsKey(shipid))
            return _allShipTechCloneValues[shipid];

        return RefreshTechClonesAddValue(shipid);
    }

    public bool CheckHasTechCloneUnlock(int shipid)
    {
        Dictionary<string, cfg_ship_tech_clone> clones = GetShowTechClone(shipid);
        // True when any clone has its condition met but is not yet active.
        return clones.Values.Any(clone => clone.state == TechCloneStateType.Unlock);
    }

    /// <summary>
    /// 所有已经激活的科技带来的技能提升
    /// </summary>
    /// <param name="shipid"></param>
    /// <param name="calculateAttris"></param>
    /// <returns>已经激活的所有科技Id的集合和对应的带来的属性增量加持</returns>
    public Dictionary<ShipAttributeType, int> RefreshTechClonesAddValue(int shipid, bool calculateAttris = true)
    {
        Dictionary<ShipAttributeType, int> values = new Dictionary<ShipAttributeType, int>();      //<attritype, addvalue>

        // Requires the ship to exist; its `tech_clone` string is the source of the active clone
        // list.
        string techclone = FindShip(shipid).tech_clone;
        Dictionary<ShipAttributeType, int> oldValues = null;
        if (_allShipTechCloneValues.ContainsKey(shipid))
        {
            oldValues = _allShipTechCloneValues[shipid];
        }

        if (!string.IsNullOrEmpty(techclone))
        {
            // Splits the string into pairs; index 0 is read as the type and index 1 as the level
            // below.
            string[][] types = GLobal.ParseWithMarks(techclone, ',', '|');

            List<string> activedCloneIds = new List<string>();
            foreach (var item in types)
            {
                string activedCloneId = Cfg.ShipTechClone.GetShipTechClone(shipid, int.Parse(item[0]), int.Parse(item[1])).id;
                activedCloneIds.Add(activedCloneId);
            }

            // Sums each attribute across all active clones. For example, clones giving shield 10
            // and shield 5 plus hp 100 yield shield 15 and hp 100.
            foreach (var activedCloneId in activedCloneIds)
            {
                Dictionary<ShipAttributeType, int> attriDic = Cfg.ShipTechClone.GetShipTechClone(activedCloneId).GetAttri();
                foreach (KeyValuePair<ShipAttributeType, int> attri in attriDic)
                {
                    if (values.ContainsKey(attri.Key))
                    {
                        values[attri.Key] += attri.Value;
                    }
                    else
                    {
                        values.Add(attri.Key, attri.Value);
                    }
                }
            }
        }

        //_allShipTechCloneValues更新
        if (_allShipTechCloneValues.ContainsKey(shipid))
        {
            _allShipTechCloneValues[shipid] = values;
        }
        else
        {
            _allShipTechCloneValues.Add(shipid, values);
        }

        // With `calculateAttris` false only the cache is updated; ship stats and
        // `ShipAttributeChanged` are left alone.
        if (calculateAttris)
        {
            //计算属性变更
            Dictionary<ShipAttributeType, int> attriDic = values;
            P_ShipInfo shipInfo = FindShip(shipid);
            ShipAttributeType type = shipInfo.GetShipPowerType();
            ShipAttributeType shield = ShipAttributeType.Shield;
            ShipAttributeType anti_air = ShipAttributeType.AntiAir;
            ShipAttributeType hp = ShipAttributeType.Hp;

            // With no earlier cache entry the full bonus is added. Otherwise only the change is
            // added: a cached shield bonus of 15 and a new one of 25 raise `shield` by 10.
            if (oldValues == null)
            {
                shipInfo.SetFirePower(shipInfo.GetFirePower() + (attriDic.ContainsKey(type) ? attriDic[type] : 0));
                shipInfo.shield += attriDic.ContainsKey(shield) ? attriDic[shield] : 0;
                shipInfo.anti_aircraft += attriDic.ContainsKey(anti_air) ? attriDic[anti_air] : 0;
                shipInfo.hp_max += attriDic.ContainsKey(hp) ? attriDic[hp] : 0;
            }
            else
            {
                shipInfo.SetFirePower(shipInfo.GetFirePower() + (attriDic.ContainsKey(type) ? attriDic[type] : 0) - (oldValues.ContainsKey(type) ? oldValues[type] : 0));
                shipInfo.shield += (attriDic.ContainsKey(shield) ? attriDic[shield] : 0) - (oldValues.ContainsKey(shield) ? oldValues[shield] : 0);
                shipInfo.anti_aircraft += (attriDic.ContainsKey(anti_air) ? attriDic[anti_air] : 0) - (oldValues.ContainsKey(anti_air) ? oldValues[anti_air] : 0);
                shipInfo.hp_max += (attriDic.ContainsKey(hp) ? attriDic[hp] : 0) - (oldValues.ContainsKey(hp) ? oldValues[hp] : 0);
            }

            EventCenter.Instance.ShipAttributeChanged.Broadcast();
        }

        // `TechCloneUpdate` is broadcast whether or not stats changed.
        EventCenter.Instance.TechCloneUpdate.Broadcast();
        return values;
    }

    /// <summary>
    /// 当前已解锁科技图
    /// </summary>
    /// <param name="shipid"></param>
    /// <returns></returns>
    public Dictionary<string, cfg_ship_tech_clone> RefreshShowTechClone(int shipid)
    {
        P_ShipInfo shipInfo = FindShip(shipid);
        if (shipInfo == null)
        {
            throw new System.AccessViolationException("Can't find the ship，id=" + shipid);
        }

        //所有的可选图
        Dictionary<string, cfg_ship_tech_clone> techClones = Cfg.ShipTechClone.GetShipTeches(shipid);
        // Every config clone of the ship is first marked `Unlock` or `Lock` by its condition.
        // Active clones are then overwritten as `Actived`, so activation takes precedence over the
        // condition check.
        foreach (var item in techClones.Values)
        {
            item.state = CheckTechCloneCondition(item) ? TechCloneStateType.Unlock : TechCloneStateType.Lock;
        }

        if (!string.IsNullOrEmpty(shipInfo.tech_clone))
        {
            string[][] types = GLobal.ParseWithMarks(shipInfo.tech_clone, ',', '|');

            List<string> activedCloneIds = new List<string>();
            foreach (var item in types)
            {
                activedCloneIds.Add(Cfg.ShipTechClone.GetShipTechClone(shipid, int.Parse(item[0]), int.Parse(item[1])).id);
            }

            foreach (var activedCloneId in activedCloneIds)
            {
                // Every pair in `tech_clone` must map to an id present in the ship's config clone
                // set, or the indexer throws.
                cfg_ship_tech_clone activeClone = techClones[activedCloneId];
                activeClone.state = TechCloneStateType.Actived;
            }
        }

        //查看可选图中是否有显示的
        //有显示的图，替换掉原有的经过筛选后重复的图
        techClones = Cfg.ShipTechClone.GetShowShipTeches(shipid, techClones);

        if (_allShipTechClones.ContainsKey(shipid))
        {
            _allShipTechClones[shipid] = techClones;
        }
        else
        {
            _allShipTechClones.Add(shipid, techClones);
        }

        return techClones;
    }

    public void RefreshAllShowTechClone()
    {
        List<P_ShipInfo> useShips = UsedShips;
        // Rebuilds the view and bonus cache for every fleet ship. Unlike the loading-finished
        // handler, this passes `calculateAttris` true, so stat differences are applied.
        foreach (var item in useShips)
        {
            RefreshShowTechClone(item.ship_id);
            RefreshTechClonesAddValue(item.ship_id);
        }
    }

    /// <summary>
    /// 换装前调用，返回调装备后还能维持科技条件的科技图
    /// 调装备后，装备阶数下降，需检查是否有已激活的图因为装备阶数不足而导致不适用；高一点的不用检查，因为更换的历史阶数的图早会被筛选掉，
    /// 目前科技图对装备要求关系到两个方面，新加装备的阶数，以及全身装备上身的数值
    /// </summary>
    /// <param name="shipid"></param>
    /// <param name="qua"></param>
    /// <returns></returns>
    public cfg_ship_tech_clone CheckTechCloneConditionWhenChangeEquip(int shipid, int qua, int changeQua)
    {
        // No equipment-based clone can be lost when the new quality is not below the old one, so
        // the result is null.
        if (changeQua >= qua)
        {
            //起始阶数比改完后的阶数要高，所有科技图的条件肯定都一样
            return null;
        }

        string fingerBaseHighestEquip = "100,";
        // For `qua` 3 this builds the pattern `100,[4-9]`, matching an equipment condition that
        // requires quality 4 to 9.
        string shipHighestEquip = "100,[" + (qua + 1) + "-9]";
        // Requires the ship's clone view to be cached by `RefreshShowTechClone`, or the indexer
        // throws.
        List<cfg_ship_tech_clone> allActivedTechClones = _allShipTechClones[shipid].Values.ToList();
        cfg_ship_tech_clone bestClone = null;

        foreach (cfg_ship_tech_clone clone in allActivedTechClones)
        {
            //如果条件中包含舰载机品级达到变更后的品级条件，且这个科技图已激活，则换装后可能会失效，以连接形式重新激活
            if (Regex.IsMatch(clone.condition, shipHighestEquip) && clone.state == TechCloneStateType.Actived)
            {
                return null;
            }

            // Otherwise the candidates are active equipment-condition clones that pass now but
            // fail when one item of the changed quality is counted as lost. The one with the
            // lowest `pro_id` is returned.
            if (clone.condition.Contains(fingerBaseHighestEquip) && clone.state == TechCloneStateType.Actived && CheckTechCloneCondition(clone, 0, 0) && !CheckTechCloneCondition(clone, qua, changeQua))
            {
                if (bestClone == null || bestClone.pro_id > clone.pro_id)
                    bestClone = clone;
            }
        }

        return bestClone;
    }

    public void MotifyTechCloneEquipTakeOff(cfg_ship_tech_clone tech)
    {
        if (tech == null)
        {
            return;
        }

        P_ShipInfo info = FindShip(tech.ship_id);
        // Rechecks every clone of the same ship and type. Failing ones are removed from
        // `tech_clone`, and the passing one with the highest `pro_id` is remembered.
        List<cfg_ship_tech_clone> list = Cfg.ShipTechClone.GetShipTeches(tech.ship_id, tech.type);
        cfg_ship_tech_clone fitTech = null;
        foreach (cfg_ship_tech_clone clone in list)
        {
            if (!CheckTechCloneCondition(clone))
            {
                //移除该科技
                if (!string.IsNullOrEmpty(info.tech_clone))
                {
                    string target = clone.type + "|" + clone.pro_id;
                    // Removal tries the pair with its trailing comma, then its leading comma, then
                    // alone, so the list keeps single separators. For example, removing `0|3` from
                    // `0|3,1|2` leaves `1|2`.
                    if (info.tech_clone.Contains(target + ","))
                    {
                        info.tech_clone = info.tech_clone.Replace(target + ",", "");
                    }
                    else if (info.tech_clone.Contains("," + target))
                    {
                        info.tech_clone = info.tech_clone.Replace("," + target, "");
                    }
                    else if (info.tech_clone.Contains(target))
                    {
                        info.tech_clone = info.tech_clone.Replace(target, "");
                    }
                }
            }
            else
            {
                if (fitTech == null || clone.pro_id > fitTech.pro_id)
                {
                    fitTech = clone;
                }
            }
        }

        if (fitTech != null)
        {
            string regex = string.Format(_regexEquipTechClone, fitTech.type);
            Match m = Regex.Match(info.tech_clone, regex);
            string newPor = fitTech.type + "|" + fitTech.pro_id;
            // The best passing level replaces an existing `type|digit` entry or is appended.
            // Continuing the example with `0|2` passing, `1|2` has no type-0 match and becomes
            // `1|2,0|2`.
            if (!m.Success)
            {
                info.tech_clone += string.IsNullOrEmpty(info.tech_clone) ? newPor : ("," + newPor);
            }
            else
            {
                info.tech_clone = Regex.Replace(info.tech_clone, regex, newPor);
            }
        }
    }

    private bool CheckTechCloneCondition(cfg_ship_tech_clone techClone, int curQua = 0, int changeQua = 0)
    {
        // The condition string is comma-separated, and the first field selects the rule. Code
        // `100` is followed by a quality and a count; code `200` by a ship type, a quality and a
        // count. Any other code throws.
        string[] conditions = techClone.condition.Split(',');
        int shipid = techClone.ship_id;
        int done = 0;

        // `done` is reset on every evaluation so views reading `done` and `finish` see this call's
        // counts. The early return for a ship with no cached equipment leaves `done` 0 and
        // `finish` unchanged.
        techClone.done = 0;
        switch (conditions[0])
        {
            case "100":
                {
                    if (!_equipDic.ContainsKey(shipid))
                    {
                        return false;
                    }

                    int equiptype = int.Parse(conditions[1]);
                    int count = int.Parse(conditions[2]);
                    techClone.finish = count;
                    List<P_ShipEquip> equips = _equipDic[shipid];
                    for (int i = 0, imax = equips.Count; i < imax; ++i)
                    {
                        P_ShipEquip e = equips[i];
                        int qua = Cfg.Equip.GetEquipQua(e.e_id, e.model);
                        // Counts equipped items at or above the required quality, with quality
                        // derived from each item's `e_id` and `model`.
                        if (qua >= equiptype)
                        {
                            ++done;

                            // When a change is being simulated and the required quality lies in
                            // (`changeQua`, `curQua`], one extra item is demanded. For example,
                            // condition `100,4,3` with `curQua` 5 and `changeQua` 3 needs 4
                            // matching items instead of 3.
                            if (curQua != 0 && equiptype <= curQua && equiptype > changeQua) //curQua is higher than all ships ,this Qpin's equip is reduce
                            {
                                if (done - 1 >= count)
                                {
                                    techClone.done = done;
                                    return true;
                                }
                            }
                            else
                            {
                                if (done >= count)
                                {
                                    techClone.done = done;
                                    return true;
                                }
                            }
                        }
                    }
                    techClone.done = done;
                    return false;
                }
            case "200":
                {
                    int type = int.Parse(conditions[1]);
                    int qua = int.Parse(conditions[2]);
                    int count = int.Parse(conditions[3]);
                    techClone.finish = count;
                    // Counts fleet ships of the given type with at least the given quality. For
                    // example, `200,2,3,2` needs two type-2 ships of quality 3 or higher.
                    for (int i = 0, imax = UsedShips.Count; i < imax; ++i)
                    {
                        P_ShipInfo shipInfo = UsedShips[i];
                        if (shipInfo.type == type && shipInfo.qua >= qua)
                        {
                            ++done;
                        }
                    }
                    techClone.done = done;
                    // A clone with `need_upstar` above 0 also needs the clone's own ship to have
                    // reached that quality, however many other ships qualify.
                    if (techClone.need_upstar > 0 && FindShip(techClone.ship_id).qua < qua)
                    {
                        //不满足连接多级激活条件，即连接的末尾必需要有自己解锁的
                        return false;
                    }

                    if (done >= count)
                    {
                        return true;
                    }
                    return false;
                }
            default: throw new System.AccessViolationException("cannot read this condition");
        }
    }

    /// <summary>
    /// 拿到最佳装备科技图
    /// </summary>
    /// <param name="shipid"></param>
    /// <returns></returns>
    cfg_ship_tech_clone GetBestEquipTechClone(int shipid)
    {
        // Builds a histogram of equipped items by quality, with quality 1 at index 0. `_equipDic`
        // must hold the ship, and every quality must be between 1 and `MaxEquipQua`.
        List<P_ShipEquip> info = _equipDic[shipid];
        List<int> count = new List<int>(new int[Cfg.Equip.MaxEquipQua]);
        foreach (P_ShipEquip equip in info)
        {
            int qua = Cfg.Equip.GetEquipQua(equip.id) - 1;
            count[qua] = count[qua] + 1;
        }

        List<cfg_ship_tech_clone> suit = Cfg.ShipTechClone.GetShipTeches(shipid, EQUIP_TECH_CLONE_TYPE);
        // The config list is walked in reverse order. The first clone whose required quality has
        // at least the required count is returned, counting only items of exactly that quality.
        // For example, condition `100,3,2` with three quality-3 items matches.
        suit.Reverse();
        foreach (var c in suit)
        {
            string[] conditions = c.condition.Split(',');
            if (count[int.Parse(conditions[1]) - 1] >= int.Parse(conditions[2]))
            {
                return c;
            }
        }
        return null;
    }

    //equip
    private Dictionary<int, List<P_ShipEquip>> _equipDic = new Dictionary<int, List<P_ShipEquip>>();          //<shipid, equiplist>

    #region 哨站舰
    /// <summary>
    /// Null until `RefreshDefendFleet` has received a reply. `GetNewMonst`, `Repair` and
    /// `UpgradeShipMonst` dereference it.
    /// </summary>
    private List<P_ShipYardMonst> _copyShips;

    public List<P_ShipYardMonst> CopyShips
    {
        get
        {
            return _copyShips;
        }
    }

    /// <summary>
    /// Countdown value received from the server. `AccTime` sets it to 0.
    /// </summary>
    public int refreshTime;
    public bool CopyShipFree;

    public void RefreshDefendFleet(Action<P_GetYardCopyShipInfo> callback)
    {
        // Replaces the guard list and countdown with the reply's values, then passes the whole
        // reply to the callback.
        Rpc.SendWithTouchBlocking<P_GetYardCopyShipInfo>("getShipYardMonstsInfo", null, (data) =>
        {
            _copyShips = data.all_monsts;
            refreshTime = data.countdown;
            if (callback != null)
                callback(data);
        });
    }

    public void GetNewMonst()
    {
        Rpc.SendWithTouchBlocking<P_ShipYardMonst>("getNewShipMonst", null, (data) =>
        {
            // A null reply leaves the list unchanged, but `CopyDefendShips` is still broadcast.
            if (data != null)
            {
                _copyShips.Add(data);
            }

            EventCenter.Instance.CopyDefendShips.Broadcast();
        });
    }

    public void GetReflushTime(Action callback)
    {
        // Updates only the countdown, not the guard list.
        Rpc.SendWithTouchBlocking<int>("getReflushCountdown", null, (data) =>
        {
            refreshTime = data;
            if (callback != null)
                callback();
        });
    }

    public void AccTime(System.Action callback)
    {
        Rpc.SendWithTouchBlocking<int>("makeShipMonstAcced", null, (data) =>
        {
            // The reply is the gold spent, which is deducted locally before the countdown is
            // cleared.
            Uinfo.Instance.Player.AddGold(-data);

            Uinfo.Instance.ShipYard.refreshTime = 0;
            EventCenter.Instance.CopyDefendShips.Broadcast();

            if (callback != null)
                callback();
        });
    }

    public void RepairShipMonst(int id, System.Action callback)
    {
        // Only the returned item string is applied here; the guard's soldier count is restored
        // separately by `Repair`.
        Rpc.SendWithTouchBlocking<string>("repairShipMonsts", Json.ToJsonString(new object[] { id }), data =>
        {
            Uinfo.Instance.AddItem(data);

            if (callback != null)
                callback();
        });
    }

    public void Repair(int id)
    {
        // Restores the first guard with the id to its config `hp_max`. The base data must be a
        // `cfg_monst_yard`, or the cast throws. An unknown id changes nothing and shows no
        // message.
        for (int i = 0; i < _copyShips.Count; i++)
        {
            if (_copyShips[i].id == id)
            {
                var info = (cfg_monst_yard)Cfg.Ship.GetShipBaseData(_copyShips[i].ship_id);
                _copyShips[i].soldier = info.hp_max;
                MessageManager.Show(Lang.Get("修复成功"));

                EventCenter.Instance.ShipMonstRefresh.Broadcast();
                return;
            }
        }
    }

    public void UpgradeShipMonst(int id, System.Action callback)
    {
        int cost = Cfg.ShipYard.GetLvUpCost();
        int opcode = 29;
        bool alertPromptValue = Uinfo.Instance.Prompt.GetValue(opcode);
        // When the prompt flag for opcode 29 is set, the full config cost is asked for first.
        if (Uinfo.Instance.Prompt.GetValue(opcode))
        {
            _AlertYesNoWithPrompt a = _AlertWithPrompt.YesNo(string.Format(Lang.Get("是否花费{0}氪晶升级守卫"), cost), cost, alertPromptValue);
            a.SetYesCallbackWithPrompt(delegate ()
            {
                // The dialog's prompt choice is stored before the request is sent.
                Uinfo.Instance.Prompt.SetPrompt(opcode, a.setPrompt);
                Rpc.SendWithTouchBlocking<P_ShipYardMonst>("upgradeShipMonst", Json.ToJsonString(new object[] { id }), (data) =>
                {
                    for (int i = 0; i < _copyShips.Count; i++)
                    {
                        if (_copyShips[i].id == id)
                        {
                            // The reply replaces the list entry. Soldiers are reset to the config
                            // maximum, while `image` and `create_ts` are carried over from the old
                            // entry. The gold deducted is the config cost read again at reply
                            // time.
                            var info = (cfg_monst_yard)Cfg.Ship.GetShipBaseData(data.ship_id);
                            data.soldier = info.hp_max;

                            data.image = _copyShips[i].image;
                            data.create_ts = _copyShips[i].create_ts;
                            _copyShips[i] = data;

                            Uinfo.Instance.Player.AddGold(-Cfg.ShipYard.GetLvUpCost());

                            break;
                        }
                    }

                    if (callback != null)
                        callback();

                    MessageManager.Show(Lang.Get("升级成功"));
                    EventCenter.Instance.ShipMonstRefresh.Broadcast();
                });
                // The dialog closes right after the request is sent, before any reply.
                a.Close();
            });
        }
        else
        {
            // Without the prompt, the request is sent only if the gold check for `cost` passes.
            if (new ItemGold(cost).CheckWithFalseHandle(null))
            {
                Rpc.SendWithTouchBlocking<P_ShipYardMonst>("upgradeShipMonst", Json.ToJsonString(new object[] { id }), (data) =>
                {
                    for (int i = 0; i < _copyShips.Count; i++)
                    {
                        if (_copyShips[i].id == id)
                        {
                            // Same replacement as in the prompt path: config `hp_max` soldiers,
                            // the old entry's `image` and `create_ts`, and a config-cost gold
                            // deduction.
                            var info = (cfg_monst_yard)Cfg.Ship.GetShipBaseData(data.ship_id);
                            data.soldier = info.hp_max;

                            data.image = _copyShips[i].image;
                            data.create_ts = _copyShips[i].create_ts;
                            _copyShips[i] = data;

                            Uinfo.Instance.Player.AddGold(-Cfg.ShipYard.GetLvUpCost());

                            break;
                        }
                    }

                    if (callback != null)
                        callback();

                    MessageManager.Show(Lang.Get("升级成功"));
                    EventCenter.Instance.ShipMonstRefresh.Broadcast();
                });
            }
        }
    }
    #endregion
}
