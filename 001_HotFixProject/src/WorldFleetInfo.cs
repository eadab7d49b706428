/*
 * Keeps the client's list of fleet actions and a version counter that goes up on each fleet push,
 * each list refresh and each locally added line. The first Inst access creates the instance and
 * subscribes it to server pushes and logout. Push 2015 adds or replaces one fleet from JSON, push
 * 2016 removes one battle, and RefreshInfo replaces the whole list through an RPC. Callers compare
 * versions to know when to re-read, get copies through GetFleetsInfo, and filter by the player's
 * uid or by hostility. Static helpers open dialogs and send the RPCs for locating, speeding up and
 * recalling a fleet.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class WorldFleetInfo
{
    private static WorldFleetInfo _inst;

    public static WorldFleetInfo Inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = new WorldFleetInfo();
                // Init runs straight after construction so each instance subscribes exactly once.
                _inst.Init();
            }
            return _inst;
        }
    }

    private void Init()
    {
        _updateVer = 0;
        EventCenter.Instance.Push.AddListener(Instance_EventPush);
        EventCenter.Instance.Logout.AddListener(ClearAll);
    }

    private void Instance_EventPush(int opcode, string data)
    {
        if (opcode == 2015)
        {
            // The version is bumped so that pollers holding an older number refresh.
            SetUpdateVer();

            AddStringInfo(data);
        }
        else if (opcode == 2016)
        {
            SetUpdateVer();

            // The payload is "bid,bty"; for example "123,98" removes the first fleet with id 123
            // and battle type 98.
            string[] strs = data.Split(',');
            int bid = int.Parse(strs[0]);
            int bty = int.Parse(strs[1]);
            RemoveBattleByBid(bid, bty);

            EventCenter.Instance.FleetBackBase.Broadcast();
        }
        else if (opcode == 2051)
        {
            // Push 2051 leaves the list and the version unchanged.
            WorldUtils.Inst.UpdateFleetBattleship();
        }
    }


    private void ClearAll()
    {
        _updateVer = 0;
        _fleetList.Clear();
        EventCenter.Instance.Push.RemoveListener(Instance_EventPush);
        EventCenter.Instance.Logout.RemoveListener(ClearAll);
        // With _inst cleared, the next Inst access builds a fresh, re-subscribed instance; any
        // code still holding the old one sees an empty list.
        _inst = null;
    }

    /// <summary>
    /// Entries are unique by GetIdCode, because AddFleetInfo removes a matching entry before
    /// appending.
    /// </summary>
    private List<P_FleetAction_common> _fleetList = new List<P_FleetAction_common>();

    private int _updateVer;

    private void SetUpdateVer()
    {
        _updateVer++;
    }

    public int GetFleetUpdVer()
    {
        return _updateVer;
    }

    /// <summary>
    /// ver is a value obtained earlier from GetFleetUpdVer or from the RefreshInfo callback.
    /// </summary>
    public bool CheckNeedUpdate(int ver)
    {
        return ver != GetFleetUpdVer();
    }

    public List<P_FleetAction_common> GetFleetsInfo()
    {
        List<P_FleetAction_common> list = new List<P_FleetAction_common>();

        // Each entry goes through Clone(), and the returned list is separate from _fleetList.
        _fleetList.ForEach(i => list.Add(i.Clone()));
        return list;
    }

    public bool CheckFleetFree()
    {
        List<P_FleetAction_common> lis = GetPlayerFleetAction();
        // GetPlayerFleetAction returns null rather than an empty list, so null means the player
        // has no own fleet.
        return (lis == null);
    }

    public void CheckFleet_Alert(P_WorldUnitInfo targetInfo, System.Action callBackPositive, System.Action callBackNagetive = null, bool skipProtectCheck = false, bool firstAttack = true)
    {
        // A confirmation is needed only while protect_ts is later than server time and
        // skipProtectCheck is false; otherwise callBackPositive runs at once.
        if (!skipProtectCheck && Uinfo.Instance.Player.Info.protect_ts > TimeManager.ServerTimestamp)
        {
            string title = "";

            switch (PlanetTypeID.GetPlanetType(targetInfo.land_type))
            {
                case PlanetType.NPC:
                    {
                        // A target whose state matches the player's ustate does not end
                        // protection, so no dialog is shown.
                        if (targetInfo.state == Uinfo.Instance.Player.Info.ustate)
                        {
                            callBackPositive();
                            return;
                        }
                        if (firstAttack)
                        {
                            title = string.Format(Lang.Get("宣战{0}会使您的基地失去保护。"), targetInfo.planet_name2);
                        }
                        else
                        {
                            title = string.Format(Lang.Get("加入进攻{0}会使您的基地失去保护。"), targetInfo.planet_name2);
                        }
                    }
                    break;
                case PlanetType.Player:
                    {
                        if (targetInfo.state == Uinfo.Instance.Player.Info.ustate)
                        {
                            callBackPositive();
                            return;
                        }
                        if (firstAttack)
                        {
                            title = string.Format(Lang.Get("宣战{0}会使您的基地失去保护。"), targetInfo.GetPlanetLvName());
                        }
                        else
                        {
                            title = string.Format(Lang.Get("加入进攻{0}会使您的基地失去保护。"), targetInfo.GetPlanetLvName());
                        }
                    }
                    break;
                case PlanetType.Grid:
                    {
                        if (targetInfo.state != Uinfo.Instance.Player.Info.ustate)
                        {
                            title = string.Format(Lang.Get("进攻{0}会使您的基地失去保护。"), targetInfo.GetPlanetLvName());
                        }
                        else
                        {
                            callBackPositive();
                            return;
                        }
                    }
                    break;
                case PlanetType.Res:
                    {
                        // Resources with cqr_uid above 10 ask for confirmation. Others proceed at
                        // once when a positive callback exists, and otherwise fall through to the
                        // dialog with an empty title.
                        if (targetInfo.cqr_uid > 10)
                        {
                            title = string.Format(Lang.Get("进攻{0}会使您的基地失去保护。"), targetInfo.GetPlanetLvName());
                        }
                        else if (callBackPositive != null)
                        {
                            callBackPositive();
                            return;
                        }
                    }
                    break;
                default:
                    {
                        //海盗和基地不用确认
                        callBackPositive();
                        return;
                    }
            }

            // The dialog receives the title, the shared message, protect_ts and both callbacks.
            DialogManager.Show<_D_ConfirmTimeCount>()
                .OnShow(title, Lang.Get("主动进攻基地、天体、资源矿会导致保护失效，确定继续么"), Uinfo.Instance.Player.Info.protect_ts, callBackPositive, callBackNagetive);
        }
        else
        {
            if (callBackPositive != null) callBackPositive();
        }
    }


    /// <summary>
    /// Returns the team_id of the fleet's ships found in UsedShips, or 10 if they span two teams.
    /// For example, ships "5,7" in teams 2 and 3 give 10, both in team 2 give 2, and no match gives
    /// 0.
    /// </summary>
    public int GetActionTeamID(P_FleetAction_common actionData)
    {
        int teamid = 0;
        int teamID = 0;
        if (actionData != null && Uinfo.Instance != null && !string.IsNullOrEmpty(actionData.ship_ids))
        {
            List<P_ShipInfo> sits = Uinfo.Instance.ShipYard.UsedShips;
            string[] stps = actionData.ship_ids.Split(',');
            foreach (var item in stps)
            {
                int shipId = int.Parse(item);

                for (int i = 0; i < sits.Count; i++)
                {
                    if (sits[i].ship_id == shipId)
                    {
                        teamid = sits[i].team_id;
                        if (teamID == 0)
                        {
                            teamID = teamid;
                        }
                        else if (teamid != teamID)
                        {
                            teamid = 10;
                            return teamid;
                        }

                    }
                }
            }
        }

        return teamid;
    }

    public string GetInResShipIds()
    {
        string ids = "";
        for (int i = 0; i < _fleetList.Count; i++)
        {
            if (_fleetList[i].GetBattleType() == 4)
            {
                if (string.IsNullOrEmpty(ids))
                {
                    ids = _fleetList[i].ship_ids;
                }
                else
                {
                    ids = ids + "," + _fleetList[i].ship_ids;
                }
            }
        }

        return ids;
    }

    /// <summary>
    /// Maps team_id to the first own fleet found holding a ship of that team. It returns null when
    /// nothing matches.
    /// </summary>
    public Dictionary<int, P_FleetAction_common> GetPlayerFleetActionS()
    {
        var fleet = new Dictionary<int, P_FleetAction_common>();

        List<P_ShipInfo> sits = Uinfo.Instance.ShipYard.UsedShips;

        for (int j = 0; j < _fleetList.Count; j++)
        {
            if (_fleetList[j].uid_atk == User.Uid)
            {
                int teamid = j;

                string[] stps = _fleetList[j].ship_ids.Split(',');
                foreach (var item in stps)
                {
                    int shipId = int.Parse(item);
                    for (int i = 0; i < sits.Count; i++)
                    {
                        if (sits[i].ship_id == shipId)
                        {
                            teamid = sits[i].team_id;
                            if (!fleet.ContainsKey(teamid))
                                fleet.Add(teamid, _fleetList[j]);
                        }
                    }
                }

            }
        }

        if (fleet.Count == 0)
        {
            fleet = null;
        }
        return fleet;
    }

    public List<P_FleetAction_common> GetPlayerFleetAction()
    {
        var fleet = new List<P_FleetAction_common>();

        for (int j = 0; j < _fleetList.Count; j++)
        {
            if (_fleetList[j].uid_atk == User.Uid)
            {
                fleet.Add(_fleetList[j]);
            }
        }

        if (fleet.Count == 0)
        {
            fleet = null;
        }

        return fleet;
    }

    public List<P_FleetAction_common> GetHostileFleesInfo()
    {
        //取得受到的攻击
        List<P_FleetAction_common> lhfi = new List<P_FleetAction_common>();
        for (int i = 0; i < _fleetList.Count; i++)
        {
            if (IsHostileFleet(_fleetList[i]))
            {
                lhfi.Add(_fleetList[i]);
            }
        }
        return lhfi;
    }

    /// <summary>
    /// Returns -1 for different ids, 0 for the same id with a different status or end time, and 1
    /// for identical entries; AddFleetInfo treats 0 and 1 alike.
    /// </summary>
    public static int IsSameFleet(P_FleetAction_common f1, P_FleetAction_common f2)
    {
        if (f1.GetIdCode() == f2.GetIdCode())
        {
            if (f1.GetStu() == f2.GetStu() && f1.GetEndTs() == f2.GetEndTs())
                return 1;
            else
                return 0;
        }
        return -1;
    }


    public void AddFeetLine(Vector2 start, Vector2 end, long start_ts, long end_ts, int type)
    {
        // Map positions are converted to planet ids before the int overload runs.
        AddFeetLine(WorldPositionCul.WorldPosToPlanetId(start), WorldPositionCul.WorldPosToPlanetId(end), start_ts, end_ts, type);
    }

    public void AddFeetLine(int start, int end, long start_ts, long end_ts, int type)
    {
        P_FleetAction_common fl = new P_FleetAction_common();

        // The long timestamps are narrowed to int to fit the fleet record.
        fl.ts_start = (int)start_ts;
        fl.ts_end = (int)end_ts;
        fl.ts_arrive = (int)end_ts;
        fl.ori_pos = start;
        fl.aim_pos = end;
        fl.atk_state = Uinfo.Instance.Player.Info.ustate;
        // The line is built locally with b_type 1 and the player's own state, then stored like any
        // pushed fleet.
        fl.b_type = 1;
        AddFleetInfo(fl);
        SetUpdateVer();

    }

    /// <summary>
    /// onHostileAttack fires from AddFleetInfo for each hostile fleet added, replacements included;
    /// onHostileDelete fires from RemoveBattleByBid.
    /// </summary>
    public System.Action<P_FleetAction_common> onHostileAttack;
    public System.Action<P_FleetAction_common> onHostileDelete;

    private void AddFleetInfo(P_FleetAction_common fleet1)
    {
        for (int j = 0; j < _fleetList.Count; j++)
        {
            if (IsSameFleet(_fleetList[j], fleet1) >= 0)
            {
                // Only the first match is removed, and the new entry is appended at the end, so a
                // replaced fleet moves to the back of the list.
                _fleetList.RemoveAt(j);
                break;
            }
        }
        _fleetList.Add(fleet1);

        if (IsHostileFleet(fleet1) && onHostileAttack != null)
        {
            onHostileAttack.Invoke(fleet1);
        }

    }

    private bool IsHostileFleet(P_FleetAction_common fleetInfo)
    {
        // A fleet is hostile when it targets the player, has b_type 98 and comes from a state
        // other than the player's ustate.
        return (fleetInfo.GetTgtUid() == User.Uid && fleetInfo.b_type == 98 && fleetInfo.GetState() != Uinfo.Instance.Player.Info.ustate);
    }

    public void RemoveBattleByBid(int bid, int btype)
    {
        // Although the loop runs backwards, the break stops it after the first match, so at most
        // one entry is removed.
        for (int j = _fleetList.Count - 1; j >= 0; j--)
        {
            P_FleetAction_common fe = _fleetList[j];
            if (fe.GetId() == bid && fe.GetBattleType() == btype)
            {
                if (IsHostileFleet(fe) && onHostileDelete != null)
                {
                    onHostileDelete.Invoke(fe);
                }
                // An own fleet with status 1 plays sound 10004, while the defender refreshes its
                // shipyard and soldiers.
                if (fe.GetUid() == User.Uid && fe.GetStu() == 1)
                {
                    TO_Report.Inst.PlaySound(10004);
                }
                else if (fe.uid_def == User.Uid)
                {
                    //防守方
                    Uinfo.Instance.ShipYard.Refresh(null);
                    Uinfo.Instance.Soldier.Refresh(null);
                }
                _fleetList.Remove(_fleetList[j]);
                break;
            }
        }
    }

    public void RemoveBattleByBid(List<int> bidList)
    {
        for (int i = 0; i < bidList.Count; i++)
        {
            // Every id in the list is removed with battle type 1.
            RemoveBattleByBid(bidList[i], 1);
        }
    }

    void MsgHnd(List<P_FleetAction_common> data, System.Action<List<P_FleetAction_common>, int> callback)
    {
        MsgHnd(data);
        callback(GetFleetsInfo(), GetFleetUpdVer());
    }

    void MsgHnd(List<P_FleetAction_common> data)
    {
        // The list is rebuilt from scratch, so onHostileAttack fires again for every hostile fleet
        // in the new data.
        _fleetList.Clear();
        foreach (var item in data)
        {
            AddFleetInfo(item);
        }
    }

    void CheckAttackPirate(P_FleetAction_common data)
    {
        // For an own fleet with status 1, the pirate win level is refreshed and push code 10001 is
        // rebroadcast; Instance_EventPush ignores that code.
        if (data.GetUid() == User.Uid && data.GetStu() == 1)
        {
            WorldUtils.Inst.RefreshPirateWinLv();
            EventCenter.Instance.Push.Broadcast(10001, "");
        }
    }

    public void AddStringInfo(string data)
    {
        P_FleetAction_common fl = JsonMapper.ToObject<P_FleetAction_common>(data);
        CheckAttackPirate(fl);
        AddFleetInfo(fl);
    }

    public void RefreshInfo(System.Action<List<P_FleetAction_common>, int> callback)
    {
        // The version is bumped before the list is replaced, then the callback gets cloned entries
        // and the new version.
        Rpc.Send("getMyShipBattleInfo", Json.ToJsonString(""), (List<P_FleetAction_common> data) =>
        {
            SetUpdateVer();
            MsgHnd(data, callback);
        }, true);
    }

    public static void GotoLocation(P_FleetAction_common _fleetInfo, System.Action a = null)
    {
        _GameSceneManager.Instance.SwitchScene("World");
        // The world scene is switched first, then the fleet's end cell is queued as the next
        // target position.
        WorldTrigger.Inst.SetNextTargetPos(_fleetInfo.GetEndCid());
        if (a != null) a.Invoke();
    }

    //加速
    public static void SpeedUp(P_FleetAction_common _fleetInfo, System.Action a = null)
    {
        DialogManager.Show<_D_BuyProp>().SetFleetAction(_fleetInfo).OnShow_2(PropType.FleetTransition, (selectitem, usetype, price) => {

            string gameRequest = "";
            int type = 0;
            // Type rules: item 11003 gives 1, 12002 gives 5, any other gives 2. Buying adds 2
            // except for 12002, so buying a generic item gives 4.
            if (selectitem.id == 11003)//加速器
            {
                type = 1;
            }
            else
            {
                type = 2;
            }
            if (selectitem.id == 12002)
            {
                type = 5;
            }
            else
            {
                if (usetype == SelectUseItem.BUY)
                    type = type + 2;
            }

            gameRequest = Json.ToJsonString(_fleetInfo.GetId(), type);


            Rpc.SendWithTouchBlocking("fastMarchTime", gameRequest, data =>
            {
                // On success, data[0] is 1, and the local gold or item count is cut to match;
                // otherwise data[1] is translated and shown.
                if ((int)data[0] == 1)
                {
                    if (a != null)
                    {
                        a.Invoke();
                    }
                    if (usetype == SelectUseItem.BUY)
                    {
                        Uinfo.Instance.Player.AddGold(-price);
                    }
                    else
                    {
                        Uinfo.Instance.AddItem(selectitem.id, -selectitem.count);
                    }
                }
                else
                {
                    Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
                }
            });


        });


    }

    public static void Return(P_FleetAction_common _fleetInfo, System.Action a = null)
    {
        // Battle type 5 is recalled through callResBack after a yes/no dialog that closes when the
        // reply arrives.
        if (_fleetInfo.GetBattleType() == 5)
        {
            //战前取消收回作用状态的资源
            _AlertYesNo alert = Alert.YesNo(Lang.Get("确定撤回正在回收资源的战舰么？"));
            alert.SetYesCallback(() =>
            {
                string gameRequest = "";

                gameRequest = Json.ToJsonString(_fleetInfo.GetId());


                Rpc.SendWithTouchBlocking("callResBack", gameRequest, data =>
                {
                    alert.Close();
                    if ((int)data[0] == 1)
                    {
                        if (a != null)
                        {
                            a.Invoke();
                        }
                    }
                    else
                    {
                        Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
                    }
                });
            });

        }
        else if (TimeManager.ServerTimestamp > _fleetInfo.GetReachTs() && _fleetInfo.GetReachTs() > _fleetInfo.GetStartTs())
        {
            //已经发回 攻击后-不需要消耗金币与沙子或者加速道具
            string pars = "";

            int index = 5;

            // Battle types above 90 send (0, index, id, createTs); all others send (id, index, 0,
            // 0).
            if (_fleetInfo.GetBattleType() > 90)
            {
                pars = Json.ToJsonString(0, index, _fleetInfo.GetId(), _fleetInfo.GetCreateTs());
            }
            else
            {
                pars = Json.ToJsonString(_fleetInfo.GetId(), index, 0, 0);
            }


            _AlertYesNo alert = Alert.YesNo(Lang.Get("确定要撤回舰队么，舰队已抵达攻击位置，本次撤回无需消耗任何资源。"));

            alert.SetYesCallback(() =>
            {
                Rpc.SendWithTouchBlocking("callMarchBack", pars, data =>
                {

                    if ((int)data[0] == 1)
                    {
                        if (a != null)
                        {
                            a.Invoke();
                        }
                    }
                    else
                    {
                        Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
                    }
                });
                // This dialog closes right after the request is sent, without waiting for the
                // reply.
                alert.Close();
            });


        }
        else
        {

            DialogManager.Show<_D_BuyProp>().SetFleetAction(_fleetInfo).OnShow_2(PropType.FleetRecall, (selectitem, usetype, price) => {
                string pars = "";
                int index = 0;
                // Recall index: 12001 gives 6, 11005 gives 1, any other gives 2. Buying adds 2, so
                // buying 12001 gives 8.
                if (selectitem.id == 12001)//迷雾
                {
                    index = 6;
                }
                else if (selectitem.id == 11005)
                {
                    index = 1;
                }
                else
                {
                    index = 2;
                }

                if (usetype == SelectUseItem.BUY)
                {
                    index = index + 2;
                }


                if (_fleetInfo.GetBattleType() > 90)
                {
                    //星球战中，撤回需要传入舰队ID
                    pars = Json.ToJsonString(0, index, _fleetInfo.GetId(), _fleetInfo.GetCreateTs());
                }
                else
                {
                    pars = Json.ToJsonString(_fleetInfo.GetId(), index, 0, 0);
                }


                Rpc.SendWithTouchBlocking("callMarchBack", pars, data =>
                {

                    if ((int)data[0] == 1)
                    {
                        if (a != null)
                        {
                            a.Invoke();
                        }
                        if (usetype == SelectUseItem.BUY)
                        {
                            Uinfo.Instance.Player.AddGold(-price);
                        }
                        else
                        {
                            Uinfo.Instance.AddItem(selectitem.id, -selectitem.count);

                        }
                    }
                    else
                    {
                        Alert.Ok(Lang.TranslateJsonString(data[1].ToString()));
                    }
                });
            });

        }
    }

    public string GetActionName(P_FleetAction_common actionInfo, P_WorldUnitInfo planet = null)
    {
        string ac = "";
        // A status of 1 or more is labelled as returning to base, whatever the battle type.
        if (actionInfo.GetStu() >= 1)
        {
            ac = Lang.Get("返回基地");
        }
        else
        {
            if (planet == null)
            {
                switch (actionInfo.GetBattleType())
                {
                    case 99:///星球战
                        ac = string.Format(Lang.Get("星球战"));
                        break;
                    case 98:///玩家战
                        ac = string.Format(Lang.Get("玩家战"));
                        break;
                    case 3:///挖矿
                        ac = string.Format(Lang.Get("回收资源"));
                        break;
                    default:
                        ac = string.Format(Lang.Get("进攻海盗"));
                        break;
                }
                return ac;
            }

            // With a planet given, types 99 and 98 read "defend" when the planet's state equals
            // the player's ustate, and "attack" otherwise.
            switch (actionInfo.GetBattleType())
            {
                case 99:///星球战
                    if (planet.state == Uinfo.Instance.Player.Info.ustate)  ac = string.Format(Lang.Get("防守{0}"), planet.planet_name2);
                    else ac = string.Format(Lang.Get("进攻{0}"), planet.planet_name2);
                    break;
                case 98: //玩家战
                    if (planet.state == Uinfo.Instance.Player.Info.ustate)  ac = string.Format(Lang.Get("防守{0}"), planet.planet_name2);
                    else ac = string.Format(Lang.Get("进攻{0}"), planet.planet_name2);
                    break;
                case 3:///挖矿
                    ac = string.Format(Lang.Get("回收{0}"), planet.planet_name2);
                    break;
                default:
                    ac = string.Format(Lang.Get("进攻海盗"));
                    break;
            }
        }
        return ac;
    }

}
