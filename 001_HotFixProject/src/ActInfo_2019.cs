/*
 * Holds activity 2019's task list, re-read from the server's "act_data" value on each Init.
 * Missing or empty text gives an empty list. The activity counts as available while any finished
 * task's reward is unclaimed. Claiming sends the task id, marks that task collected locally,
 * grants and shows the items, then rebroadcasts the reminder state.
 */
using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Activity 2019: task list (cfg_act_2019), each task's progress and reward state.
/// </summary>
public class ActInfo_2019 : ActivityInfo
{
    public List<Act2031Data> _data2019 = new List<Act2031Data>();

    public override void InitUnique()
    {
        string json = GetValue("act_data");
        _data2019 = string.IsNullOrEmpty(json) ? new List<Act2031Data>() : JsonMapper.ToObject<List<Act2031Data>>(json);
    }

    public override bool IsAvaliable()
    {
        for (int i = 0; i < _data2019.Count; i++)
        {
            if (_data2019[i].finished == 1 && _data2019[i].get_reward == 0)
                return true;
        }
        return false;
    }

    public void GetAct2019Reward(int tid, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_ActCommonReward>("getAct2019Reward", Json.ToJsonString(tid), data =>
        {
            Act2031Data p = _data2019.Find(d => d.tid == tid);
            if (p != null)
                p.get_reward = 1;
            GainReward(data);
            if (callback != null)
                callback();
            // Broadcast after get_reward is set, so the flag already counts this claim.
            EventCenter.Instance.RemindActivity.Broadcast(_aid, IsAvaliable());
        });
    }
}
