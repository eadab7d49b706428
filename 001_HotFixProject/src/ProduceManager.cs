/*
 * Keeps the player's production queues, keyed by building position: robot factories at 21, 22 and
 * 23, material at 28 and tech at 6. GetProduceTeam maps a position to its queue object. The free
 * speed-up methods send RPCs and refresh the matching queue from the reply. UpdatePerSceond ticks
 * the queues, and the two Get…RobotFactory methods choose which robot factory a shortcut points
 * to, reading state through Uinfo.Instance.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ProduceManager : UniqueModule
{
    public SoldierProduceInfo Soldier1 = new SoldierProduceInfo(21);
    public SoldierProduceInfo Soldier2 = new SoldierProduceInfo(22);
    public SoldierProduceInfo Soldier3 = new SoldierProduceInfo(23);
    public MatProduceInfo Mat = new MatProduceInfo(28);
    public TechProduceInfo Tech = new TechProduceInfo(6);

    public const int MinSoldierProduceTime = 60;
    public const int SoldierProduceTimeInter = 60; //士兵生产时间的间隔

    /// <summary>
    /// Any other position throws, so callers must pass one of the five positions above.
    /// </summary>
    public ProduceTeamInfo GetProduceTeam(int buildingPos)
    {
        switch (buildingPos)
        {
            case 21:
                return Soldier1;
            case 22:
                return Soldier2;
            case 23:
                return Soldier3;
            case 28:
                return Mat;
            case 6:
                return Tech;
            default:
                throw new Exception("Undefined soldier produce buildingPos: " + buildingPos);
        }
    }

    /// <summary>
    /// Does nothing when the queue has no team eligible for the free speed-up. Tech replies with
    /// one item, which is wrapped in a list because tech has a single queue; the other buildings
    /// reply with their whole team list. After the refresh, listeners receive the position and the
    /// callback receives the team's other_free.
    /// </summary>
    public void ProduceSpeedUpFree(int buildingPos, Action<int> callback)
    {
        var produceTeam = GetProduceTeam(buildingPos);
        var team = produceTeam.GetOtherSpeedUpTeam();
        if (team == null)
            return;

        if (buildingPos == 6)  //科技
        {
            Rpc.SendWithTouchBlocking<P_ProduceItem>("techFreeTimeAcc", Json.ToJsonString(team.id), data =>
            {
                produceTeam.OnRefresh(new List<P_ProduceItem>() { data }); //科技只有一个队列
                EventCenter.Instance.ProduceOtherSpeedUp.Broadcast(buildingPos);
                if (callback != null) callback(team.other_free);
            });
        }
        else  //制造和生产
        {
            Rpc.SendWithTouchBlocking<P_ProduceTeamSpeedUp>("soliderTeamFree", Json.ToJsonString(team.id), data =>
            {
                produceTeam.OnRefresh(data.soldier_team);
                EventCenter.Instance.ProduceOtherSpeedUp.Broadcast(buildingPos);
                if (callback != null) callback(team.other_free);
            });
        }
    }

    //科技人才
    public void TechSpeedUpTalentFree(int teamId, Action<P_ProduceItem> callback)
    {
        Rpc.SendWithTouchBlocking<P_ProduceItem>("techTalentAcc", Json.ToJsonString(teamId), data =>
        {
            if (callback != null) callback(data);
        });
    }

    public bool IsRobotProduceTeam(int buildingPos)
    {
        if (buildingPos == 21 || buildingPos == 22 || buildingPos == 23)
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// Only queues marked Inited are ticked, so a queue not yet filled from the server is left
    /// alone.
    /// </summary>
    public void UpdatePerSceond(int dt)
    {
        if (Soldier1.Inited)
        {
            Soldier1.UpdatePerSecond(dt);
        }

        if (Soldier2.Inited)
        {
            Soldier2.UpdatePerSecond(dt);
        }

        if (Soldier3.Inited)
        {
            Soldier3.UpdatePerSecond(dt);
        }

        if (Mat.Inited)
        {
            Mat.UpdatePerSecond(dt);
        }

        if (Tech.Inited)
        {
            Tech.UpdatePerSecond(dt);
        }

        return;
    }

    public void CreateEmpty()
    {
    }

    /// <summary>
    /// Picks the robot factory to highlight for free capacity. If all three are full it returns 21
    /// with zero free teams; IsFull also counts inactive buildings as full. Otherwise the priority
    /// is: first factory with a finished team, then first with free teams, then 21 if active, else
    /// 0. Only active, non-full factories add to freeListNum. Example: 21 full, 22 active with 2
    /// free teams and none finished, 23 with nothing gives pos 22 and freeListNum 2.
    /// </summary>
    public FreeSoldierResource GetFreeRobotFactory()
    {
        bool isProducing1 = Uinfo.Instance.Building.IsBuildingActive(21);
        bool isProducing2 = Uinfo.Instance.Building.IsBuildingActive(22);
        bool isProducing3 = Uinfo.Instance.Building.IsBuildingActive(23);

        bool isFull1 = Uinfo.Instance.Produce.Soldier1.IsFull();
        bool isFull2 = Uinfo.Instance.Produce.Soldier2.IsFull();
        bool isFull3 = Uinfo.Instance.Produce.Soldier3.IsFull();

        if (isFull1 && isFull2 && isFull3)
        {
            return new FreeSoldierResource() 
            {
                freeListNum = 0,
                pos = 21,
            };
        }

        int pos = 0;
        int freelistnum1 = isProducing1 && !isFull1 ? Uinfo.Instance.Produce.Soldier1.GetFreeTeamNum() : 0;
        int freelistnum2 = isProducing2 && !isFull2 ? Uinfo.Instance.Produce.Soldier2.GetFreeTeamNum() : 0;
        int freelistnum3 = isProducing3 && !isFull3 ? Uinfo.Instance.Produce.Soldier3.GetFreeTeamNum() : 0;

        bool isHasFinishd1 = !isFull1 && Uinfo.Instance.Produce.Soldier1.HasFinishedTeam();
        bool isHasFinishd2 = !isFull2 && Uinfo.Instance.Produce.Soldier2.HasFinishedTeam();
        bool isHasFinishd3 = !isFull3 && Uinfo.Instance.Produce.Soldier3.HasFinishedTeam();

        var listnum = freelistnum1 + freelistnum2 + freelistnum3;

        //谁先完成优先显示谁
        if (isHasFinishd1 && isProducing1)
        {
            pos = 21;
        }
        else if (isHasFinishd2 && isProducing2)
        {
            pos = 22;
        }
        else if (isHasFinishd3 && isProducing3)
        {
            pos = 23;
        }


        // 谁有空闲的队列显示谁
        else if (freelistnum1 > 0 && isProducing1)
        {
            pos = 21;
        }
        else if (freelistnum2 > 0 && isProducing2)
        {
            pos = 22;
        }
        else if (freelistnum3 > 0 && isProducing3)
        {
            pos = 23;
        }
        else
        {
            //谁解锁了显示谁
            if (isProducing1)
            {
                pos = 21;
            }
        }

        return new FreeSoldierResource()
        {
            freeListNum = listnum,
            pos = pos,
        };
    }

    /// <summary>
    /// Picks the factory to highlight for harvesting. finishedListNum sums the finished teams of
    /// active factories, and pos is the first factory with any. With none finished, it returns 21
    /// when all are full and 21 is active, otherwise the first active non-full factory, otherwise
    /// 0.
    /// </summary>
    public FinishedSoldierResource GetFinishedRobotFactory()
    {
        bool isProducing1 = Uinfo.Instance.Building.IsBuildingActive(21);
        bool isProducing2 = Uinfo.Instance.Building.IsBuildingActive(22);
        bool isProducing3 = Uinfo.Instance.Building.IsBuildingActive(23);

        bool isFull1 = Uinfo.Instance.Produce.Soldier1.IsFull();
        bool isFull2 = Uinfo.Instance.Produce.Soldier2.IsFull();
        bool isFull3 = Uinfo.Instance.Produce.Soldier3.IsFull();

        int pos = 0;
        int finishlistnum1 = isProducing1 ? Uinfo.Instance.Produce.Soldier1.GetFinishedTeamNum() : 0;
        int finishlistnum2 = isProducing2 ? Uinfo.Instance.Produce.Soldier2.GetFinishedTeamNum() : 0;
        int finishlistnum3 = isProducing3 ? Uinfo.Instance.Produce.Soldier3.GetFinishedTeamNum() : 0;

        bool isHasFinishd1 = finishlistnum1 > 0;
        bool isHasFinishd2 = finishlistnum2 > 0;
        bool isHasFinishd3 = finishlistnum3 > 0;

        var listnum = finishlistnum1 + finishlistnum2 + finishlistnum3;

        if (isHasFinishd1 && isProducing1)
        {
            pos = 21;
        }
        else if (isHasFinishd2 && isProducing2)
        {
            pos = 22;
        }
        else if (isHasFinishd3 && isProducing3)
        {
            pos = 23;
        }
        else
        {
            if (isFull1 && isFull2 && isFull3)
            {
                if (isProducing1)
                {
                    pos = 21;
                }
            }
            else
            {
                if (isProducing1 && !isFull1)
                {
                    pos = 21;
                }
                else if (isProducing2 && !isFull2)
                {
                    pos = 22;
                }
                else if (isProducing3 && !isFull3)
                {
                    pos = 23;
                }
            }
        }

        return new FinishedSoldierResource()
        {
            finishedListNum = listnum,
            pos = pos,
        };
    }


}

/// <summary>
/// Result of GetFreeRobotFactory; pos is a building position, or 0 when none fits.
/// </summary>
public class FreeSoldierResource
{
    public int pos;
    public int freeListNum;
}

/// <summary>
/// Result of GetFinishedRobotFactory; pos is 0 when no factory fits.
/// </summary>
public class FinishedSoldierResource
{
    public int pos;
    public int finishedListNum;
}

/// <summary>
/// Reply to the soldierTeamFree RPC; soldier_team replaces the queue's team list through OnRefresh.
/// </summary>
public class P_ProduceTeamSpeedUp
{
    public int new_id;
    public List<P_ProduceItem> soldier_team;
}
