/*
 * Holds the player's daily state missions and their next refresh timestamp, fetched by Refresh and
 * read by the query methods. Refresh stores the reply, runs callback, then broadcasts
 * RefreshStateMissionState. HasReward and NeedRemindMission scan the stored list, so they depend
 * on a completed Refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class StateMissionInfo : UniqueModule
{
    /// <summary>每日任务信息</summary>
    StateMissionAndTime _info;
    /// <summary>未领奖的任务列表</summary>
    List<P_StateMission> _dailyMission;
    /// <summary>下次刷新时间</summary>
    long _time;

    public void Refresh(Action callback)
    {
        Rpc.Send<StateMissionAndTime>("getUserStateMission", null, (data) =>
        {
            _info = data;
            _dailyMission = new List<P_StateMission>();
            _dailyMission = _info.state_mission;
            _time = _info.refresh_ts;
            if (callback != null)
                callback();
            EventCenter.Instance.RefreshStateMissionState.Broadcast();
        });
    }

    /// <summary>判断每日任务是否有奖励可领取</summary>
    public bool HasReward()
    {
        if (_dailyMission.Count <= 0)
            return false;
        for (int i = 0; i < _dailyMission.Count; i++)
        {
            P_StateMission cfg = _dailyMission[i];
            // A mission is claimable when finished is 1 while get_reward is still 0.
            if (cfg.finished == 1 && cfg.get_reward == 0)
                return true;
        }
        return false;
    }

    public bool NeedRemindMission()
    {
        for (int i = 0; i < _dailyMission.Count; i++)
        {
            var currentMission = _dailyMission[i];
            var cfg = Cfg.StateMission.GetData(currentMission.tid);
            // A mission needs reminding when its config has point_remind 1 and its reward is
            // unclaimed, whether or not it is finished.
            if (cfg.point_remind == 1 && currentMission.get_reward == 0) { return true; }
        }
        return false;
    }

    public List<P_StateMission> GetDailyMission()
    {
        return _dailyMission;
    }

    public long GetRefreshTime()
    {
        return _time;
    }
}

public class P_StateMission
{
    public long start_ts;
    public int finished;
    public int get_reward;
    public int do_number;
    public int tid;
}

public class StateMissionAndTime
{
    public long refresh_ts;
    public List<P_StateMission> state_mission;
}
