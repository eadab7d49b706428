/*
 * Production queue for tech research, which runs a single team whose first entry holds the current
 * research. The status checks all read Infos[0] and return false when the queue is empty.
 */
using System;
using LitJson;
using UnityEngine;


[System.Serializable]
public class TechProduceInfo : ProduceTeamInfo
{
    public override ProduceType Type
    {
        get { return ProduceType.Tech; }
    }

    public TechProduceInfo(int buildingPos) : base(buildingPos)
    {
    }

    /// <summary>
    /// Reads the researched tech id from the team, then updates that tech's finished, tstep and ts
    /// from the reply, or adds a new record if none exists. Only then does the base harvest run,
    /// with no items, and tech listeners are notified.
    /// </summary>
    public override void Harvest(int teamId, Action<P_Item[]> callback)
    {
        Rpc.SendWithTouchBlocking<P_HarvestTech>("gainTech", Json.ToJsonString(teamId), data =>
        {
            var id = FindListItem(teamId).pid;
            var tInfo = Uinfo.Instance.Tech.Find(id);
            if (tInfo == null)
            {
                Uinfo.Instance.Tech.AddTech(new P_Tech
                {
                    finished = data.finished,
                    tid = id,
                    tstep = data.tstep,
                    ts = data.ts
                });
            }
            else
            {
                tInfo.finished = data.finished;
                tInfo.tstep = data.tstep;
                tInfo.ts = data.ts;
            }
            OnHarvest(teamId, null, callback);
            EventCenter.Instance.TechUpdate.Broadcast();
        });

    }

    public override void HarvestWithAction(int id, Action callback)
    {
    }

    protected override string GetSpeedupFunctionName()
    {
        return "techProFinishNow";
    }

    protected override string GetRefreshFunctionName()
    {
        return "getTechFactoryInfo";
    }

    public void Produce(int tid, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_ProduceResult>("produceTech", Json.ToJsonString(tid),
            data =>
            {
                OnProduceStart(data, callback);
            });
    }

    public bool IsNotFree()
    {
        return Infos.Count > 0 && Infos[0].used != ProduceState.Free;
    }

    /// <summary>
    /// True only for an in-use entry whose pid matches the given tech.
    /// </summary>
    public bool IsNotFree(int tid)
    {
        return Infos.Count > 0 && Infos[0].used != ProduceState.Free && Infos[0].pid == tid;
    }

    public bool IsResearching()
    {
        return Infos.Count > 0 && Infos[0].used == ProduceState.Busy;
    }

    public bool IsResearched()
    {
        return Infos.Count> 0 && Infos[0].used == ProduceState.Finish;
    }

    /// <summary>
    /// One free team once the building is unlocked, none before.
    /// </summary>
    protected override int GetFreeAddedTeamNum()
    {
        var has = Uinfo.Instance.Building.IsBuildingUnlock(BuildingPos);
        if (!has)
        {
            return 0;
        }

        return 1;
    }
}
