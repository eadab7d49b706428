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
    }

    public void End()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <summary>
    /// Fetches the activity list; callback runs once when it is in (also after an error reply).
    /// </summary>
    public void Refresh(Action callback)
    {
        bool called = false;
        Action done = () =>
        {
            if (!called)
            {
                called = true;
                if (callback != null)
                {
                    callback();
                }
            }
        };
        Rpc.Send("getActivityList", null, reply =>
        {
            try
            {
                if (reply.IsArray && reply.Count > 1 && (int)reply[0] == (int)Rpc.RESULT_CODE.OK)
                {
                    SetList(Rpc.ToObject<List<P_ActivityInfo>>(reply[1]));
                }
            }
            finally
            {
                done();
            }
        }, false, false);
    }

    private void SetList(List<P_ActivityInfo> list)
    {
        _list.Clear();
        _byId.Clear();
        if (list == null)
        {
            return;
        }
        foreach (P_ActivityInfo data in list)
        {
            Add(data);
        }
    }

    private void Add(P_ActivityInfo data)
    {
        ActivityInfo info = CreateInfo(data.aid);
        info.Init(data);
        ActivityInfo old;
        if (_byId.TryGetValue(data.aid, out old))
        {
            _list[_list.IndexOf(old)] = info;
        }
        else
        {
            _list.Add(info);
        }
        _byId[data.aid] = info;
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
                }
            }
        }, false, false);
    }
}
