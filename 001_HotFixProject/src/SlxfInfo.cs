/*
 * Keeps the client's copy of a timed mission list from the server. The list is refreshed on
 * demand, when a push with opcode 2062 arrives, and once when the first mission's end time passes.
 * Each refresh replaces the list, takes the end time from its first entry and broadcasts
 * SlxfRefresh so views can redraw. Reward claims mark the matching entry locally and grant the
 * returned items without fetching again. The query methods read the list directly, so a Refresh
 * must have completed first.
 */
using System.Collections.Generic;

//谁来挑战的信息
public class SlxfInfo : UniqueModule
{
    List<P_Slxf> _slxfMission;
    long _endTime;
    /// <summary>
    /// Set once the end-time timer is registered, so later refreshes never add a second timer,
    /// including the one that timer itself triggers.
    /// </summary>
    bool _init = false;

    public void Refresh(System.Action ac)
    {
        Rpc.SendWithTouchBlocking<SlxfMission>("getStateSlxfInfo", null, (data) =>
        {
            _slxfMission = data.slxf_mission;
            // An empty list keeps the previous end time.
            if (_slxfMission.Count > 0)
            {
                _endTime = _slxfMission[0].end_ts;
            }
            if (!_init && _endTime > TimeManager.ServerTimestamp)
            {
                UpdateManager.Instance.AddEvent(_endTime, EndTimeRefresh);
                _init = true;
            }
            EventCenter.Instance.SlxfRefresh.Broadcast();
            if (ac != null) ac();
        });
    }

    public void EndTimeRefresh()
    {
        Refresh(null);
    }

    public override void Begin()
    {
        EventCenter.Instance.Push.AddListener(OnPushSlxfRefresh);
    }

    void OnPushSlxfRefresh(int opcode, string data)
    {
        // Pushes with any other opcode are ignored.
        if (opcode != 2062) return;
        Refresh(null);
    }

    public bool HasReward()
    {
        if (!IsOpen())
        {
            return false;
        }
        for (int i = 0; i < _slxfMission.Count; i++)
        {
            P_Slxf p = _slxfMission[i];
            if (p.finished == 1 && p.get_reward==0)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsOpen()
    {
        // Reports closed before the first refresh (null list, end time 0), once the end time has
        // passed, or when the list is empty.
        if (TimeManager.ServerTimestamp < _endTime && _slxfMission != null && _slxfMission.Count > 0)
        {
            return true;
        }
        return false;
    }

    public void GetSlxfReward(int tid, System.Action ac = null)
    {
        Rpc.SendWithTouchBlocking<ActivityInfo.P_ActCommonReward>("getStateSlxfReward", Json.ToJsonString(tid), (data) =>
        {
            var p = GetSlxfByTid(tid);
            if (p!=null)
            {
                // Marked locally so HasReward turns false for this mission without another
                // getStateSlxfInfo call.
                p.get_reward = 1;
            }
            string str = GlobalUtils.ToItemStr3(data.get_items);
            Uinfo.Instance.AddItem(str, true,false);
            MessageManager.ShowRewards(str);
            EventCenter.Instance.SlxfRefresh.Broadcast();
            if (ac != null) ac();
        });
    }

    public P_Slxf GetFirstSlxfMission()
    {
        if(_slxfMission.Count>0)
        {
            return _slxfMission[0];
        }
        return null;
    }

    public P_Slxf GetSlxfByTid(int tid)
    {
        for (int i = 0; i < _slxfMission.Count; i++)
        {
            if(_slxfMission[i].tid == tid)
            {
                return _slxfMission[i];
            }
        }
        return null;
    }

    public List<P_Slxf> GetSlxfMission()
    {
        return _slxfMission;
    }

    public long GetEndTime()
    {
        return _endTime;
    }

}

public class P_Slxf
{
    public long start_ts;
    public long end_ts;
    public int finished;
    public int get_reward;//是否领取了奖励
    public int do_number;
    public int tid;

}
public class P_TechClone
{
    public int type;
    public string id;
}

public class SlxfMission
{
    public List<P_Slxf> slxf_mission;
}
