/*
 * Tracks the building construction queue and turns server snapshots into start and finish events.
 * A one-second tick through UpdatePerSceond counts down busy teams. When a team passes zero, the
 * tick triggers Refresh, whose reply goes through OnRefresh. OnRefresh diffs old against new team
 * state, updates building levels in BuildingInfo and broadcasts events. Each request that starts,
 * speeds up or unlocks a team also feeds its returned team list through OnRefresh. Infos is null
 * until the first Refresh or CreateEmpty, and most queries assume it is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

[Serializable]
public class BuildingTeamInfo : UniqueModule
{
    private const int MaxTeamNum = 2;

    public List<P_BuildingTeamInfo> Infos { get; private set; }

    /// <summary>
    /// Holds the second team's end timestamp, or 0 when there is only one team, and is recomputed
    /// on every OnRefresh.
    /// </summary>
    public long build_team_ts;

    public void Refresh(Action callback = null)
    {
        Rpc.Send<List<P_BuildingTeamInfo>>("getBuildingTeamInfo", null, (data) =>
        {
            OnRefresh(data);
        
            if (callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// Returns 0 when no team is working on this position.
    /// </summary>
    public int GetConstructingLeftTime(int buildingPos)
    {
        int left = 0;
        P_BuildingTeamInfo p = FindListItem(buildingPos);
        if (p != null)
        {
            left = p.GetLeftTime();
        }

        return left;
    }

    public bool IsConstructing(int buildingPos)
    {
        for (int i = 0; i < Infos.Count; i++)
        {
            P_BuildingTeamInfo p = Infos[i];
            if (p.building_pos == buildingPos)
            {
                if (p.used == ProduceState.Busy)
                {
                    return true;
                }
            }
        }

        return false;
    }
    
    /// <summary>
    /// Returns true only on the tick when a busy team first crosses the finish, so each finishing
    /// team triggers a single refresh even if the server is slow to reply.
    /// </summary>
    private bool UpdateTime(int dt)
    {
        bool hasFinish = false;
        for (int i = 0; i < Infos.Count; i++)
        {
            P_BuildingTeamInfo p = Infos[i];
            if (p.used == ProduceState.Busy)
            {
                p.left_time -= dt;
                EventCenter.Instance.ConstructingTimeUpdate.Broadcast(p);
                // A team finishes one second past zero. With left_time 1 and dt 1, it reaches 0
                // and keeps counting; the next tick gives -1, which is clamped to 0 and flagged.
                if (p.left_time <= -1)
                {
                    p.left_time = 0;
                    // This flag stops repeated refreshes for the same team while its left_time
                    // sits at 0.
                    if (!p.__isFinishing__)
                    {
                        p.__isFinishing__ = true;
                        hasFinish = true;
                    }
                }
            }
        }

        return hasFinish;
    }

    public void UpdatePerSceond(int dt)
    {
        // Ticks that come before the first Refresh or CreateEmpty are ignored.
        if (Infos == null)
        {
            return;
        }

        bool hasFinish  = UpdateTime(dt);
        if (hasFinish)
        {
            CheckFinish();
        }
    }
    public void ExtraUpdateTime()
    {
        // A zero step changes no times but rebroadcasts each busy team's time update.
        UpdateTime(0);
    }
    private void CheckFinish()
    {
        // Once the reply is applied, a zero-step update rebroadcasts the new times.
        Refresh(()=>
        {
            UpdateTime(0);
        });
    }

    public void OnRefresh(List<P_BuildingTeamInfo> newTeamInfo)
    {
        Debug.Assert(newTeamInfo != null, "");
    
        // The first snapshot is adopted whole, with no start or finish events.
        if (Infos == null)
        {
            Infos = newTeamInfo;
            build_team_ts = GetBuildingEndTime();
            return;
        }
        
        // Team ids 1 and 2 are matched between the cached list and the new one. A team found only
        // in the new list is appended and announced as started if busy.
        for (int i = 0; i < 2; i++)
        {
            P_BuildingTeamInfo oldInfo = FindItemByTeamId(i + 1);
            P_BuildingTeamInfo newInfo = FindItemByTeamId(i + 1, newTeamInfo);
            if (oldInfo == null && newInfo == null)
            {
                continue;
            }

            var eventCenter = EventCenter.Instance;
            
            if (oldInfo == null)
            {
                Infos.Add(newInfo);
                if (newInfo.used == ProduceState.Busy)
                {
                    eventCenter.ConstructingStart.Broadcast(newInfo);
                }
                eventCenter.BuildingTeamUpdate.Broadcast();
            }
            else if (newInfo == null)
            {
                Infos.RemoveAt(i);
                if (oldInfo.used == ProduceState.Busy)
                {
                    eventCenter.ConstructingFinish.Broadcast(oldInfo);
                }
                EventCenter.Instance.BuildingTeamUpdate.Broadcast();
            }
            else
            {
                Infos[i] = newInfo;
                // Busy to free means the build completed. The building's level is set from the
                // team record's building_level before ConstructingFinish fires, so listeners see
                // the new level.
                if (oldInfo.used == ProduceState.Busy && newInfo.used == ProduceState.Free)
                {
                    Uinfo.Instance.Building.SetBuildingLv(oldInfo.building_pos, oldInfo.building_level);
                    eventCenter.ConstructingFinish.Broadcast(oldInfo);
                }
                else if (oldInfo.used == ProduceState.Free && newInfo.used == ProduceState.Busy)
                {
                    eventCenter.ConstructingStart.Broadcast(newInfo);
                    MessageManager.Show(Lang.Get("开始建造Lv.{0}{1}"), newInfo.building_level, Cfg.Building.GetBuildingName(newInfo.building_type));
                }
                else if (oldInfo.used == ProduceState.Busy && newInfo.used == ProduceState.Busy)
                {
                    JDDebug.Dump(oldInfo, "oldInfo");
                    JDDebug.Dump(newInfo, "newInfo");
                    // Busy in both snapshots with a different position or level means one build
                    // finished and the next began between snapshots, so both finish and start are
                    // raised.
                    if (oldInfo.building_pos != newInfo.building_pos || oldInfo.building_level != newInfo.building_level)
                    {
                        eventCenter.ConstructingFinish.Broadcast(oldInfo);
                        Uinfo.Instance.Building.SetBuildingLv(oldInfo.building_pos, oldInfo.building_level);

                        eventCenter.ConstructingStart.Broadcast(newInfo);
                        MessageManager.Show(Lang.Get("开始建造Lv.{0}{1}"), newInfo.building_level, Cfg.Building.GetBuildingName(newInfo.building_type));
                    }
                }
            }
        }

        build_team_ts = GetBuildingEndTime();

    }

    private P_BuildingTeamInfo FindItemByTeamId(int teamId, List<P_BuildingTeamInfo> list)
    {
        P_BuildingTeamInfo p = null;

        for (int i = 0; i < list.Count; i++)
        {
            P_BuildingTeamInfo j = list[i];
            if (j.team_id == teamId)
            {
                p = j;
                break;
            }
        }

        return p;
    }

    private P_BuildingTeamInfo FindItemByTeamId(int teamId)
    {
        return FindItemByTeamId(teamId, Infos);
    }

    /// <summary>
    /// 开始升级
    /// </summary>
    /// <param name="buildingPos"></param>
    public void StartConstructing(int buildingPos, Action<P_BuildingTeamInfo> callback = null)
    {
        int buildingType = DataBuilding.BuildingPosToBuildingType(buildingPos);
        Rpc.SendWithTouchBlocking("doBuildingLvUp", Json.ToJsonString(buildingPos, buildingType), (data) =>
        {
            // data[0] is a result code: 1 is success, 2 means no free team, 100 means not enough
            // resources, and any other value is an error whose text is in data[1].
            int ret = (int)data[0];
            switch (ret)
            {
                case 1:
                    Game.Instance.AudioManager.PlaySound( AudioType.ES, (int)DataFunc.BuildingEvent.CLICKUPGRADE);
                    MessageManager.Show (Lang.Get("{0}开始升级，请耐心等待"),Cfg.Building.GetBuildingName(buildingType));
                    // On success, data[1] holds the metal, crystal and energy costs in that order,
                    // which are subtracted locally. data[2] holds the new team list.
                    JsonData consRes = data[1];
                    int consM = (int)consRes[0];
                    int consC = (int)consRes[1];
                    int consE = (int)consRes[2];
                    ResInfo resInfo = Uinfo.Instance.Res;
                    resInfo.AddRes(ResType.Metal, -consM);
                    resInfo.AddRes(ResType.Crystal, -consC);
                    resInfo.AddRes(ResType.Energy, -consE);
                    
                    List<P_BuildingTeamInfo> infos = Rpc.ToObject<List<P_BuildingTeamInfo>>( data[2] );
                    OnRefresh(infos);

                    if (callback != null)
                    {
                        // The callback receives the team now working on this position, looked up
                        // after OnRefresh has applied the new list.
                        callback(FindListItem(buildingPos));
                    }

                    break;
                case 2:
                    // When a second team already exists, the queue is simply busy; otherwise the
                    // purchase dialog for building teams is offered.
                    if (IsSecondTeamEnable())
                    {
                        MessageManager.Show(Lang.Get("建筑队列繁忙！"));
                    }
                    else
                    {
                        DialogManager.Show<_D_BuyProp>().OnShow(PropType.Building);
                    }
                    break;
                case 100://资源不足
                    MessageManager.Show(Lang.Get("资源不足！"));
                    break;
                default:
                    Alert.Ok(Lang.TranslateJsonString((data[1]).ToString()));
                    break;
            }
        });
    }

    private P_BuildingTeamInfo FindListItem(int buildingPos)
    {
        P_BuildingTeamInfo ret = null;
        for (int i = 0; i < Infos.Count; i++)
        {
            P_BuildingTeamInfo p = Infos[i];
            if (p != null && p.building_pos == buildingPos)
            {
                ret = p;
                break;
            }
        }
        return ret;
    }

    public int GetTeamId(int buildingPos)
    {
        // A result of -1 means no team is assigned to this position, and SpeedUp and SpeedUpByProp
        // then alert and send nothing.
        int ret = -1;
        for (int i = 0; i < Infos.Count; i++)
        {
            if (Infos[i].building_pos == buildingPos)
            {
                ret =Infos[i].team_id;
                break;
            }
        }

        return ret;
    }

    public void SpeedUp(int buildingPos, Action callback = null)
    {
        int teamId = GetTeamId(buildingPos);
        if (teamId == -1)
        {
            Alert.Ok(Lang.Get("该建筑未在建造中"));
            return;
        }

        Rpc.SendWithTouchBlocking<P_ConstructingSpeedup>("BuildingLvUpNowCharge", Json.ToJsonString(teamId), (data) =>
        {
            // The reply carries the gold spent and the new team list. Gold is deducted locally
            // before the list is applied.
            Uinfo.Instance.Player.AddGold(-data.gold);
            OnRefresh(data.building_team);

            if (callback != null)
            {
                callback();
            }
        });
    }

    public void SpeedUpByProp(int buildingPos, int itemId, bool has, int speedUpTime, Action<int> callback = null)
    {
        int teamId = GetTeamId(buildingPos);
        if (teamId == -1)
        {
            Alert.Ok(Lang.Get("该建筑未在建造中"));
            return;
        }

        // Type is 1 when the item is owned and 2 otherwise. Only in the owned case is one item
        // deducted locally.
        int type = has ? 1 : 2;
        Rpc.SendWithTouchBlocking<P_ConstructingSpeedup>("useAccTimeItem", Json.ToJsonString(itemId, type, 100, teamId), (data) =>
        {
            // The callback runs before gold, items and the team list are updated, so it sees the
            // state from before the speed-up.
            if (callback != null)
            {
                callback(speedUpTime);
            }
            if (has)
            {
                Uinfo.Instance.AddItem(itemId, -1,false);
            }
            Uinfo.Instance.Player.AddGold(-data.gold);
            OnRefresh(data.building_team);
            
            _D_SelectSpeedUp._instance.RefreshUI();
        });
    }

    public P_BuildingTeamInfo GetInfo(int buildingPos)
    {
        return FindListItem(buildingPos);
    }

    public bool HasSecondTeamUnlock()
    {
        // Depends only on player level (15 or above), not on Infos.
        return Uinfo.Instance.Player.Info.ulevel >= 15;
    }

    public bool IsSecondTeamEnable()
    {
        return Infos.Count > 1;
    }

    public long GetBuildingEndTime()
    {
        // Fewer than two teams yields 0, which makes HasCommercialTeam false. Otherwise the second
        // entry's end time is used.
        if (Infos.Count < 2)
        {
            return 0L;
        }

        return Infos[1].team_endts;
    }
    
    public void UnlockSecondTeam(int type, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_UnlockBuildingTeam>("addBuildingTeam", Json.ToJsonString(type), (data) =>
        {
            Uinfo.Instance.Player.AddGold(-data.gold);
            OnRefresh(data.building_team);
            
            if (callback != null)
            {
                callback();
            }
        });
    }

    public int GetFreeTeamNum()
    {
        // Returns 0 instead of failing when no snapshot has arrived yet.
        if (Infos == null)
        {
            return 0;
        }

        int freeNum = 0;

        for (int i = 0; i < Infos.Count; i++)
        {
            P_BuildingTeamInfo info = Infos[i];
            if (info.used == ProduceState.Free)
            {
                freeNum++;
            }
        }

        return freeNum;
    }

    /// <summary>
    /// 商队是否已经解锁
    /// </summary>
    /// <returns></returns>
    public bool HasCommercialTeam()
    {
        // True while the second team's end timestamp lies in the future relative to server time.
        return GetBuildingEndTime() - TimeManager.ServerTimestamp > 0L;
    }

    public void CreateEmpty()
    {
        Infos = new List<P_BuildingTeamInfo>();
    }
}
