/*
 * Production queue for one robot factory, identified by its building position. It supplies the RPC
 * names the base queue uses for speed-up, buying teams and refresh. It also sends its own RPCs to
 * produce, cancel and harvest, and IsFull decides whether the factory can take another full-length
 * run.
 */
using System;
using LitJson;
using UnityEngine;

[System.Serializable]
public class SoldierProduceInfo: ProduceTeamInfo
{
    public override ProduceType Type
    {
        get { return ProduceType.Soldier; }
    }

    /// <summary>
    /// Free teams come from the free_queue value for the factory's current level in the
    /// RobotFactory config.
    /// </summary>
    protected override int GetFreeAddedTeamNum()
    {
        int buildLv = Uinfo.Instance.Building.GetBuildingLv(BuildingPos);
        return Cfg.RobotFactory.GetData(buildLv).free_queue;
    }

    public override int GetIncreaseTeamPrice()
    {
        // Price of the next purchase: with 2 teams already bought, it asks for the price of the
        // 3rd.
        return Cfg.RobotFactory.GetIncreaseTeamPrice(AddedProduceListNum + 1);
    }

    public override int MaxIncreasedTeamNum
    {
        get
        {
            return Cfg.RobotFactory.GetMaxTeamIncreaseCount();
        }
    }

    public SoldierProduceInfo(int buildingPos) : base(buildingPos)
    {
    }

    /// <summary>
    /// The reply must hold at least one item. The first item's count is passed to AddSoldier as the
    /// subtype before the base OnHarvest runs.
    /// </summary>
    public override void Harvest(int produceId, Action<P_Item[]> callback)
    {
        Rpc.SendWithTouchBlocking<P_Harvest>("gainSoldiers", Json.ToJsonString(produceId, BuildingPos), 
            data =>
            {
                var items = GlobalUtils.ParseItem(data.get_items);
                
                int subType = items[0].count;
                Uinfo.Instance.Soldier.GetInfo(BuildingPos).AddSoldier(subType);
                OnHarvest(produceId , items, callback);
            });

    }
    //领取东西
    public override void HarvestWithAction(int id, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_Harvest>("gainSoldiers", Json.ToJsonString(id, BuildingPos),
            data =>
            {
                var items = GlobalUtils.ParseItem(data.get_items);

                int subType = items[0].count;
                Uinfo.Instance.Soldier.GetInfo(BuildingPos).AddSoldier(subType);
                OnHarvest(id, items, callback);
            });
    }

    public void Produce(int time, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_ProduceResult>("produceSoldier", Json.ToJsonString(time, BuildingPos),
            data =>
            {
                OnProduceStart(data, callback);
            });
    }

    public void Cancel(P_ProduceItem info, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_ProduceCancel>("soliderProduceCancel", Json.ToJsonString(info.id),
            data =>
            {
                OnProduceCancel(data, info, callback);
            });
    }

    protected override string GetSpeedupFunctionName()
    {
        return "soldierProFinishNow";
    }

    protected override string GetIncreaseTeamFunctionName()
    {
        return "promoteBarrByGold";
    }

    protected override string GetRefreshFunctionName()
    {
        return "getSoldierFactoryInfo";
    }

    /// <summary>
    /// Hides the base method with a public one that just calls it.
    /// </summary>
    public new int GetNonBusyTeamNum()
    {
        return base.GetNonBusyTeamNum();
    }

    //是否完全满了
    public bool IsFull()
    {
        // Inactive buildings count as full. Otherwise cap1 is the room left: level capacity plus
        // capacity from bought teams, minus soldiers owned and queued. cap2 is what one
        // maximum-length run yields at the buffed speed, counted per 60-second step with integer
        // division. Example: speed 3 and 3600 s give 3 * 60 = 180, so with 100 room left the
        // factory is full.
        if (!Uinfo.Instance.Building.IsBuildingActive(BuildingPos))
            return true;

        //计算总共队列数量
        var produceInfo = Uinfo.Instance.Produce.GetProduceTeam(BuildingPos);
        int lv = Uinfo.Instance.Building.GetBuildingLv(BuildingPos);
        int sum = Cfg.RobotFactory.GetRobotCap(lv);
        sum += Cfg.RobotFactory.GetRobotCapByTeamNum(produceInfo.AddedProduceListNum);
        int myNum = Uinfo.Instance.Soldier.GetInfo(BuildingPos).soldier_count;
        for (int i = 0; i < produceInfo.Infos.Count; i++)
        {
            myNum += produceInfo.Infos[i].count;
        }
        int cap1 = sum - myNum;

        //计算队列持续时间
        int buildLv = Uinfo.Instance.Building.GetBuildingLv(BuildingPos);
        int totalTime = Cfg.RobotFactoryUpgrade.GetMaxProduceTime(barr_time_lv);
        var data = Cfg.RobotFactory.GetData(buildLv);
        int speed = (int)Math.Round(data.barr_speed * MainContext.Instance.GetModule<BuffInfo>().GetSoldierProduceSpeedBuff());
        int cap2 = speed * (totalTime / ProduceManager.SoldierProduceTimeInter);

        return cap1 < cap2;
    }

}
