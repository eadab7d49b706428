using System;
using System.Collections.Generic;

/// <summary>
/// 任务: the main mission, branch missions and the mission list, re-read when the server pushes a
/// mission change.
/// </summary>
[Serializable]
public class MissionInfo : UniqueModule
{
    public P_MissionList MissionList { get; private set; }

    public MissionInfo()
    {
        MissionList = new P_MissionList { branch_mission = new List<P_Mission>(), mission = new List<P_Mission>() };
    }

    public override void Begin()
    {
        EventCenter.Instance.Push.AddListener((opcode, msg) =>
        {
            switch (opcode)
            {
                case OpcodePush.MAIN_MISSION_FINISH:
                case OpcodePush.DAILY_MISSION_FINISH:
                case OpcodePush.GROW_MISSION_PUSH:
                case OpcodePush.DAILY_MISSION_PUSH:
                    Refresh(null);
                    break;
            }
        });
    }

    public void Refresh(Action callback)
    {
        Rpc.Send<P_MissionList>("getMissionInfo", null, data =>
        {
            if (data.branch_mission == null)
                data.branch_mission = new List<P_Mission>();
            if (data.mission == null)
                data.mission = new List<P_Mission>();
            MissionList = data;
            EventCenter.Instance.MissionRefresh.Broadcast(data);
            if (callback != null)
                callback();
        });
    }

    private P_Mission Find(int tid)
    {
        if (MissionList.main_mission != null && MissionList.main_mission.tid == tid)
            return MissionList.main_mission;
        P_Mission m = MissionList.mission.Find(p => p.tid == tid);
        return m ?? MissionList.branch_mission.Find(p => p.tid == tid);
    }

    /// <summary>
    /// Collects a finished mission's reward; the mission list is re-read afterwards (the next main
    /// mission comes with it) and MissionGotReward goes out once it is in.
    /// </summary>
    public void GetReward(int tid, Action<P_MissionReward> callback)
    {
        Rpc.SendWithTouchBlocking<P_MissionReward>("getMissionReward", Json.ToJsonString(tid), data =>
        {
            P_Mission m = Find(tid);
            if (m != null)
                m.finished = 2;
            if (data.get_items != null)
            {
                string str = GlobalUtils.ToItemStr3(data.get_items);
                Uinfo.Instance.AddItem(str, true, false);
                MessageManager.ShowRewards(str);
            }
            if (callback != null)
                callback(data);
            Refresh(() => EventCenter.Instance.MissionGotReward.Broadcast(tid));
        });
    }
}
