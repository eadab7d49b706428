/*
 * Keeps the client's copy of the throne-hall mission state, the shield defence ships and the mine
 * ship slots, and wraps the server calls that change them. Each request goes through Rpc. On reply
 * it overwrites or patches a cached field, then broadcasts an EventCenter event so other modules
 * can react. Begin wires the listener chain: a push with opcode 2067, or a reply to any of the
 * mission RPCs, replaces Info and fires MeetingMissionFresh, and that listener may refetch the
 * mine ships and then fire MineSlotUnlock. The working and fleet id helpers combine the mine slot
 * list with world fleet data to decide whether a ship may be moved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

public class StarMeetingInfo : UniqueModule
{
    /// <summary>第二个矿厂解锁等级</summary>
    public readonly int SecondMineSlotUnlockLv = 75;
    /// <summary>最大矿厂槽位数量</summary>
    public readonly int MaxMineSlotCount = 4;
    /// <summary>资源采集战列舰ID列表</summary>
    public List<int> ResFarmShipIdList = new List<int>();
    /// <summary>基地防卫舰列表</summary>
    List<P_ShipSdInfo> _defShips;
    /// <summary>
    /// Set only from a server reply or push; IsUnlockSlot and the MeetingMissionFresh listener read
    /// its tid.
    /// </summary>
    public P_MeetingInfo Info;

    /// <summary>维修中的舰参ID</summary>
    public int _repairingShipId;
    /// <summary>大矿舰参列表</summary>
    List<P_MineShip> _mineShips;
    /// <summary>当前大矿ID列表</summary>
    private readonly List<int> _mineIds = new List<int>();

    public override void Begin()
    {
        base.Begin();
        // The push listener receives every opcode, and only 2067 is decoded as P_MeetingInfo. Info
        // is replaced before the refresh event fires, so listeners see the new tid.
        EventCenter.Instance.Push.AddListener((opcode, data) =>
        {
            if (opcode == 2067)
            {
                Info = JsonMapper.ToObject<P_MeetingInfo>(data);
                EventCenter.Instance.MeetingMissionFresh.Broadcast();
            }
        });

        // 刷新任务数据后，判断是否需要重新拉取大矿数据
        EventCenter.Instance.MeetingMissionFresh.AddListener(() =>
        {
            // Looks up the type of the entry one below the current tid. When that type is 1, the
            // mine slot list is refetched, and MineSlotUnlock is broadcast only after that reply
            // has been stored.
            if (Cfg.ThroneHall.GetType(Info.tid - 1) == 1)
            {
                GetAllShipsForMine(() => EventCenter.Instance.MineSlotUnlock.Broadcast());
            }
        });

        EventCenter.Instance.OnBuildingActive.AddListener(buildingPos =>
        {
            // Activation of the building at position 26 refetches the mine slots, with no
            // follow-up event.
            if (buildingPos == 26)
            {
                GetAllShipsForMine(null);
            }
        });

        EventCenter.Instance.PlayerLvUp.AddListener(() =>
        {
            // The test uses ==, so the refetch happens only on the level-up that reaches exactly
            // SecondMineSlotUnlockLv (75), not on later level-ups.
            if (Uinfo.Instance.Player.Info.ulevel == SecondMineSlotUnlockLv)
            {
                GetAllShipsForMine(() => EventCenter.Instance.MineSlotUnlock.Broadcast());
            }
        });
    }

    public void Refresh(Action ac)
    {
        // Broadcasting MeetingMissionFresh can start its own mine refetch through the listener in
        // Begin. ac goes to the separate GetAllShipsForMine call below, so it runs once that
        // call's mine list has been stored.
        Rpc.SendWithTouchBlocking<P_MeetingInfo>("getThroneHallMissionInfo", null, (data) =>
        {
            Info = data;
            EventCenter.Instance.MeetingMissionFresh.Broadcast();
            Uinfo.Instance.StarMeeting.GetAllShipsForMine(ac);
        });
    }

    /// <summary>
    /// 议事厅任务 解锁/放弃/完成
    /// </summary>
    /// <param name="tid"></param>
    public void OpenThroneHallMission(int tid)
    {
        // The reply is the whole updated mission state, so Info is replaced rather than patched.
        // The broadcast then drives the same listener chain as a push; the do and finish calls
        // below follow the same pattern.
        Rpc.SendWithTouchBlocking<P_MeetingInfo>("openThroneHallMission", Json.ToJsonString(tid), (data) =>
        {
            Info = data;
            EventCenter.Instance.MeetingMissionFresh.Broadcast();
        });
    }

    /// <summary>
    /// 议事厅任务 进度（不可以放弃
    /// </summary>
    /// <param name="tid"></param>
    public void DoThroneHallMission(int tid)
    {
        Rpc.SendWithTouchBlocking<P_MeetingInfo>("doThroneHallMission", Json.ToJsonString(tid), (data) =>
        {
            Info = data;
            EventCenter.Instance.MeetingMissionFresh.Broadcast();
        });
    }

    /// <summary>
    /// 议事厅任务 完成状态监测
    /// </summary>
    /// <param name="tid"></param>
    public void FinishThroneHallMission(int tid)
    {
        Rpc.SendWithTouchBlocking<P_MeetingInfo>("finishThroneHallMission", Json.ToJsonString(tid), (data) =>
        {
            Info = data;
            EventCenter.Instance.MeetingMissionFresh.Broadcast();
        });
    }

    public void GetAllShipForSd(Action ac)
    {
        Rpc.SendWithTouchBlocking<Shieldships>("getAllShipsForShied", null, (data) =>
        {
            if (_defShips == null)
                _defShips = new List<P_ShipSdInfo>();
            // The server list replaces the cached one. Sorting by a - b on index_pos puts slots in
            // ascending order for GetAllSdInfo and GetSdIds.
            _defShips = data.shieldships;
            _defShips.Sort((a, b) =>
            {
                return a.index_pos - b.index_pos;
            });
            if (ac != null)
                ac();
        });
    }

    public void PickUpSdShip(int pos, int shipid, Action ac)
    {
        Rpc.SendWithTouchBlocking<List<P_ShipSdInfo>>("pickShipUpForShied", Json.ToJsonString(pos, shipid), (data) =>
        {
            // The reply list is not read and _defShips is not updated here, so a caller that needs
            // the new slots fetches them with GetAllShipForSd. ac runs before SdShipChange is
            // broadcast.
            if (ac != null)
                ac();
            EventCenter.Instance.SdShipChange.Broadcast();
        });
    }

    public void TakeDownSdShip(int pos, Action ac)
    {
        Rpc.SendWithTouchBlocking<List<P_ShipSdInfo>>("takeShipDownForShied", Json.ToJsonString(pos), (data) =>
        {
            if (ac != null)
                ac();
            EventCenter.Instance.SdShipChange.Broadcast();
        });
    }

    public void ReplaceSdShip(int pos, int shipid, Action ac)
    {
        Rpc.SendWithTouchBlocking<List<P_ShipSdInfo>>("replaceShipForShied", Json.ToJsonString(pos, shipid), (data) =>
        {
            if (ac != null)
                ac();
            EventCenter.Instance.SdShipChange.Broadcast();
        });
    }

    public void AddSoldierByGold(int pos, Action ac)
    {
        Rpc.SendWithTouchBlocking<RepairByGold>("goldRepairShipInShied", Json.ToJsonString(pos), (data) =>
        {
            // The gold cost comes from the server reply and is subtracted locally by passing its
            // negative: cost_gold 50 becomes AddGold(-50).
            Uinfo.Instance.Player.AddGold(-data.cost_gold);
            if (ac != null)
                ac();
            EventCenter.Instance.SdShipChange.Broadcast();
        });
    }

    public List<P_ShipSdInfo> GetAllSdInfo()
    {
        return _defShips;
    }

    public List<int> GetSdIds()
    {
        // Ids come out in the order of _defShips, which is slot order after GetAllShipForSd.
        // Entries are included whatever their soldier value. A list that was never fetched gives
        // an empty result.
        List<int> sdIds = new List<int>();
        if (_defShips == null)
            _defShips = new List<P_ShipSdInfo>();
        foreach (P_ShipSdInfo v in _defShips)
        {
            sdIds.Add(v.ship_id);
        }
        return sdIds;
    }

    /// <summary>
    /// A slot counts as unlocked once the current mission tid has moved past the tid configured for
    /// that type and slot. If GetIdByType returns 5, Info.tid 6 gives true and Info.tid 5 gives
    /// false. Type 0 is rejected with an exception.
    /// </summary>
    public bool IsUnlockSlot(int type, int slot)
    {
        if (type == 0)
            throw new Exception("can't judge radar building");
        int tid = Cfg.ThroneHall.GetIdByType(type, slot);
        return Info.tid > tid;
    }

    // 矿按槽位由小到大排序
    public List<P_MineShip> MineShips
    {
        get
        {
            if (_mineShips == null)
                return null;
            // Each read builds a new list sorted by index_pos. The list is new, but its P_MineShip
            // objects are the cached ones, so setting ship_id on them, as the Put/Replace methods
            // do, shows up in later reads.
            return _mineShips.OrderBy(ship => ship.index_pos).ToList();
        }

        private set
        {
            _mineShips = value;
        }
    }

    /// <summary>
    /// Counts every slot the server returned, including slots whose ship_id is 0.
    /// </summary>
    public int CurrentMineSlotCount => MineShips.Count;

    public void GetAllShipsForMine(Action callback)
    {
        Rpc.SendWithTouchBlocking<P_MineFleet>("getAllShipsForMine", null, (data) =>
        {
            // The whole slot list is replaced with the server's all_gatherships before callback
            // runs.
            MineShips = data.all_gatherships;
            callback?.Invoke();
        });
    }

    public void PutOnMineShip(P_MineShip replacedMineShip, int shipid, Action callback)
    {
        // The slot is identified by its index_pos. After the reply, the passed object is patched
        // in place with the ship id the server returns, and MineShipRefresh carries that slot
        // index.
        Rpc.SendWithTouchBlocking<P_MineShip>("pickShipUpForMine", Json.ToJsonString(replacedMineShip.index_pos, shipid), (data) =>
        {
            replacedMineShip.ship_id = data.ship_id;
            EventCenter.Instance.MineShipRefresh.Broadcast(replacedMineShip.index_pos);
            callback?.Invoke();
        });
    }

    public void PutOffMineShip(P_MineShip replacedMineShip, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_MineShip>("takeShipDownForMine", Json.ToJsonString(replacedMineShip.index_pos), (data) =>
        {
            // ship_id 0 marks the slot as empty, and GetMineIds relies on that to skip it.
            replacedMineShip.ship_id = 0;
            EventCenter.Instance.MineShipRefresh.Broadcast(replacedMineShip.index_pos);
            callback?.Invoke();
        });
    }

    public void ReplaceMineShip(P_MineShip replacedMineShip, int newShipid, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_MineShip>("replaceShipForMine", Json.ToJsonString(replacedMineShip.index_pos, newShipid), (data) =>
         {
             // Unlike PutOnMineShip, the new id is taken from the argument, not from the reply.
             replacedMineShip.ship_id = newShipid;
             EventCenter.Instance.MineShipRefresh.Broadcast(replacedMineShip.index_pos);
             callback?.Invoke();
         });
    }

    /// <summary> 获取某矿星球资源信息 </summary>
    public void GetMineResInfo(int planetId, Action<P_ResHarvest> callback)
    {
        // Uses Rpc.Send rather than the touch-blocking variant, and passes the reply straight to
        // callback.
        Rpc.Send<P_ResHarvest>("getResCollectInfo", Json.ToJsonString(planetId), res => { callback?.Invoke(res); });
    }

    /// <summary> 刷新资源站 </summary>
    public void RefreshRes(Action callback)
    {
        Rpc.Send<List<P_ResplanetFarming>>("getUserResCollectInfo", null, resList =>
        {
            // The list is cleared before the reply is read. A null or empty reply therefore leaves
            // it empty, which makes WorkingIds fall back to world fleet data.
            ResFarmShipIdList.Clear();
            if (resList != null)
            {
                foreach (var res in resList)
                {
                    // int.Parse means each ship_ids entry must hold one plain id; for example,
                    // "12" adds 12.
                    ResFarmShipIdList.Add(int.Parse(res.ship_ids));
                }
            }
            callback?.Invoke();
        });
    }

    public void GiveUpMine(int planetId, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_None>("giveUpResCastle", Json.ToJsonString(planetId), (data) =>
        {
            callback?.Invoke();
        });
    }

    public void AtkMine(int planetId, int shipId, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_None>("doAtkCastleRes", Json.ToJsonString(planetId, shipId), (data) =>
        {
            callback?.Invoke();
        });
    }

    public P_MineShip FindMineShip(int shipid)
    {
        // Linear search in slot order. Returns the first slot holding shipid, or null when no slot
        // does.
        for (int i = 0; i < MineShips.Count; i++)
        {
            P_MineShip p = MineShips[i];
            if (p.ship_id == shipid)
                return p;
        }
        return null;
    }

    /// <summary>EI123200 正在采集的舰参，不能改编组 </summary>
    public List<int> WorkingIds
    {
        get
        {
            // When non-empty, the ResFarmShipIdList field itself is returned, not a copy, so
            // callers that modify the result change the cached list.
            if (ResFarmShipIdList.Count > 0)
            {
                return ResFarmShipIdList;
            }

            List<int> ids = new List<int>();
            string worlfleetIds = WorldFleetInfo.Inst.GetInResShipIds();
            if (string.IsNullOrEmpty(worlfleetIds))
                return new List<int>();
            // The fallback string is comma separated: "12,34" yields [12, 34].
            string[] list = WorldFleetInfo.Inst.GetInResShipIds().Split(',');
            foreach (string id in list)
            {
                ids.Add(int.Parse(id));
            }
            return ids;
        }
    }

    /// <summary> EI121100 大矿舰队 </summary>
    public List<int> MineActionIds
    {
        get
        {
            long timeNow = TimeManager.ServerTimestamp;
            // Ids of ships currently mounted in mine slots, with empty slots excluded.
            List<int> mineIds = GetMineIds();
            List<int> minefleetIds = new List<int>();
            List<P_FleetAction_common> actions = WorldFleetInfo.Inst.GetPlayerFleetAction();
            if (actions == null)
            {
                return new List<int>();
            }
            for (int i = 0; i < actions.Count; i++)
            {
                string curId = actions[i].ship_ids;
                string[] shipIds = curId.Split(',');
                // Splitting an empty string still gives one element, so the IsNullOrEmpty check is
                // what drops empty ids. Fleets with several ships are skipped.
                if (shipIds.Length > 1 || string.IsNullOrEmpty(curId)) // 舰队只有一个飞机,多个不采集
                    continue;

                int id = int.Parse(curId);
                // A single-ship fleet counts only if that ship sits in a mine slot. With ship 7
                // mounted, ship_ids "7" adds 7, while "7,8" was already skipped.
                if (mineIds.Contains(id)) // 现在集结采矿的舰队必须是大矿战列舰
                    minefleetIds.Add(id);
            }
            return minefleetIds;
        }
    }
    /// <summary> Ei123700   Ei122200 正在外面舰参，不能上阵 </summary>
    public bool IsMineShipWorking(int shipid) { return WorkingIds.Contains(shipid); }
    public bool IsMineShipFleet(int shipid) { return MineActionIds.Contains(shipid); }


    /// <summary> Ei122500 大矿星舰队可以改阵型，使用 </summary>
    public bool IsShipReadyMining(int shipid)
    {
        // True only when the ship is in neither list. Both properties are rebuilt from scratch on
        // each access.
        return !MineActionIds.Contains(shipid) && !WorkingIds.Contains(shipid);
    }

    public List<int> GetMineIds()
    {
        // _mineIds is reused: each call clears and refills the same list instance, so a list
        // returned earlier changes when this runs again.
        _mineIds.Clear();
        if (MineShips == null)
            MineShips = new List<P_MineShip>();
        foreach (P_MineShip v in MineShips)
        {
            int shipid = v.ship_id;
            if (shipid != 0)
                _mineIds.Add(v.ship_id);
        }
        return _mineIds;
    }
}

public class P_MeetingInfo
{
    public int uid;
    public int step;
    public bool finished;
    public int do_number;
    public int tid;
}

public class P_MineShip
{
    /// <summary> ID </summary>
    public int ship_id;

    /// <summary> 槽位 </summary>
    public int index_pos;

    /// <summary> 是否在冷却 </summary>
    public MineShipState state;
}

public class P_MineFleet
{
    public List<P_MineShip> all_gatherships;
}

/// <summary> 单兵变量 </summary>
public class P_ShipSdInfo
{
    public int ship_id;
    public int soldier; // if<=0,this pos is none
    public int index_pos;
    public int last_repair_ts;
}

public class Shieldships
{
    public List<P_ShipSdInfo> shieldships;
}

public class RepairByGold
{
    public int cost_gold;
    public P_ShipSdInfo indexInfo;
}
