using System;
using System.Collections.Generic;

/// <summary>
/// The server's running activities (getActivityList → List&lt;P_ActivityInfo&gt;), one ActivityInfo each
/// (ActInfo_&lt;aid&gt; when the game has a class for that activity). Created by Uinfo.InitModels; its
/// Refresh is one of the loading steps.
/// </summary>
public class ActivityManager : IModule
{
    public static ActivityManager Instance { get; private set; }

    private readonly List<ActivityInfo> _list = new List<ActivityInfo>();
    private readonly Dictionary<int, ActivityInfo> _byId = new Dictionary<int, ActivityInfo>();

    public MainContext main { get; set; }

    public void Begin()
    {
        Instance = this;
        EventCenter.Instance.Push.AddListener(OnPush);
    }

    public void End()
    {
        EventCenter.Instance.Push.RemoveListener(OnPush);
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <summary>
    /// 2043/2044/2047: an activity's state changed (payload: its aid, or empty for all);
    /// 2055: a star-merchant gift was paid (payload "aid|giftId"), its contents pop up.
    /// </summary>
    private void OnPush(int opcode, string data)
    {
        if (opcode == OpcodePush.ACT_PUSH_UPDATE || opcode == OpcodePush.ACT_PUSH_UPDATE_All || opcode == OpcodePush.ACT_PUSH_UPDATE2)
        {
            int aid;
            if (int.TryParse(data, out aid))
                RequestUpdateActivityById(aid);
            else
                Refresh(null);
        }
        else if (opcode == OpcodePush.BUY_RMB_GIFT_SUCC && data != null && data.Contains("|"))
        {
            DialogManager.Show<_D_OnGiftBag>().OnShow(data);
        }
    }

    /// <summary>
    /// Fetches the activity list; callback runs once when it is in (also after an error reply).
    /// </summary>
    public void Refresh(Action callback)
    {
        Rpc.Send("getActivityList", null, reply =>
        {
            try
            {
                if (reply.IsArray && reply.Count > 1 && (int)reply[0] == (int)Rpc.RESULT_CODE.OK)
                {
                    SetList(Rpc.ToObject<List<P_ActivityInfo>>(reply[1]));
                    EventCenter.Instance.UpdateAllActivity.Broadcast();
                }
            }
            finally
            {
                if (callback != null)
                {
                    callback();
                }
            }
        }, false, false);
    }

    private void SetList(List<P_ActivityInfo> list)
    {
        var running = new HashSet<int>();
        if (list != null)
        {
            foreach (P_ActivityInfo data in list)
            {
                running.Add(data.aid);
                Add(data);
            }
        }
        _list.RemoveAll(info => !running.Contains(info._aid));
        foreach (int aid in new List<int>(_byId.Keys))
        {
            if (!running.Contains(aid))
            {
                _byId.Remove(aid);
            }
        }
    }

    /// <summary>
    /// A known activity keeps its ActivityInfo (pages hold it) and takes the new data.
    /// </summary>
    private void Add(P_ActivityInfo data)
    {
        ActivityInfo info;
        if (!_byId.TryGetValue(data.aid, out info))
        {
            info = CreateInfo(data.aid);
            _list.Add(info);
            _byId[data.aid] = info;
        }
        info.Init(data);
    }

    private static ActivityInfo CreateInfo(int aid)
    {
        Type type = Type.GetType("ActInfo_" + aid);
        if (type != null && typeof(ActivityInfo).IsAssignableFrom(type))
        {
            return (ActivityInfo)Activator.CreateInstance(type);
        }
        if (Enum.IsDefined(typeof(Act), aid))
        {
            return new ActInfo_ActivityDouble();
        }
        return new ActivityInfo();
    }

    public ActivityInfo GetActivityInfo(int aid)
    {
        ActivityInfo info;
        _byId.TryGetValue(aid, out info);
        return info;
    }

    public List<ActivityInfo> GetActivityList()
    {
        return _list;
    }

    /// <summary>
    /// True while the activity is running.
    /// </summary>
    public bool IsActDuration(Act act)
    {
        ActivityInfo info = GetActivityInfo((int)act);
        return info != null && info.isOpen();
    }

    public bool IsActivityAvailable(ActivityInfo info)
    {
        return info != null && info.IsAvaliable();
    }

    /// <summary>
    /// Fetches the list again and replaces the given activity's data.
    /// </summary>
    public void RequestUpdateActivityById(int aid)
    {
        Rpc.Send<List<P_ActivityInfo>>("getActivityList", null, list =>
        {
            if (list == null)
            {
                return;
            }
            foreach (P_ActivityInfo data in list)
            {
                if (data.aid == aid)
                {
                    Add(data);
                    EventCenter.Instance.UpdateActivityUI.Broadcast(aid);
                    EventCenter.Instance.RemindActivity.Broadcast(aid, GetActivityInfo(aid).IsAvaliable());
                }
            }
        }, false, false);
    }
}
