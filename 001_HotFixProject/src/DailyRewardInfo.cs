/*
 * Tracks how many daily sign-in rewards remain and when the counter next resets. Refresh pulls the
 * count from "getSignInfo", computes NextTime and broadcasts UpdateLeftTimes. It runs again on a
 * DailyRefresh push or when an unlock push includes the harbor. GetDailyReward decrements the
 * count locally after a successful claim instead of refetching.
 */
using System;
using System.Collections.Generic;

public class DailyRewardInfo : UniqueModule
{
    /// <summary>
    /// 剩余次数.
    /// </summary>
    public int LeftTimes;

    /// <summary>
    /// 下次刷新的时间.
    /// </summary>
    public long NextTime;

    public void Refresh(Action ac)
    {
        Rpc.SendWithTouchBlocking<P_DailyReward>("getSignInfo", null, delegate(P_DailyReward data)
        {
            LeftTimes = data.left_times;
            SetRefreshTime();
            EventCenter.Instance.UpdateLeftTimes.Broadcast();
            if (ac != null)
            {
                ac();
            }
        });
    }

    private void OnPushDailyRefresh(int opcode, string data)
    {
        if (opcode != (int)EMessage.DailyRefresh)
            return;
        Refresh(null);
    }

    public override void Begin()
    {
        EventCenter.Instance.Push.AddListener(OnPushBuildingUnlock);
        EventCenter.Instance.Push.AddListener(OnPushDailyRefresh);
    }

    private void SetRefreshTime()
    {
        // Adds the service zone offset in hours, floors to whole days, steps one day forward, then
        // removes the offset, giving the next midnight in that zone. Example with ServerTimestamp
        // 90000 and offset 8: 118800 / 86400 = 1, plus 1 is 2, and 172800 minus 28800 gives
        // 144000.
        long ts = (TimeManager.ServerTimestamp + 3600 * TimeManager.svcTimeZone) / 86400L;
        ts += 1L;
        ts = ts * 3600L * 24L - (3600 * TimeManager.svcTimeZone);
        NextTime = ts;
    }

    private void OnPushBuildingUnlock(int opcode, string data)
    {
        if (opcode != (int) EMessage.BuildingUnlock)
        {
            return;
        }

        // An empty payload splits into a single empty string, which is caught below; any other
        // non-numeric id makes Convert.ToInt32 throw.
        string[] ids = data.Split(',');

        if (ids[0] == "")
        {
            return;
        }

        for (int i = 0; i < ids.Length; i++)
        {
            int id = Convert.ToInt32(ids[i]);
            if ((int) EBuilding.Harbor == id)
            {
                // Refresh runs once for each harbor id in the list.
                Refresh(null);
            }
        }
    }

    public bool IsAvaliable()
    {
        return LeftTimes > 0;
    }

    public void GetDailyReward(Action<List<P_Item3>> ac)
    {
        Rpc.SendWithTouchBlocking<List<P_Item3>>("getSignReward", null, delegate(List<P_Item3> data)
        {
            // The local decrement stands for one successful claim, and the next Refresh overwrites
            // it.
            --LeftTimes;
            EventCenter.Instance.UpdateLeftTimes.Broadcast();
            if (ac != null)
            {
                ac(data);
            }
        });
    }
}

public class P_DailyReward
{
    public int left_times;
}
