using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs actions once the server time reaches their scheduled timestamp, checked on each TimePass
/// call.
/// </summary>
public class UpdateManager : MonoBehaviour
{
    /// <summary>
    /// 优先队列，存的是事情触发的时间
    /// </summary>
    PriorityQueue<long> _schedule = new PriorityQueue<long>(new TimeEventComparer());
    Dictionary<long, System.Action> _eventQueue = new Dictionary<long, System.Action>();

    public static UpdateManager Instance { get; set; }
    void Awake()
    {
        UpdateManager.Instance = this;
    }

    public void OnDestroy()
    {
        UpdateManager.Instance = null;
    }

    void Start()
    {
        // TimeManager.Instance has to be set already, so TimeManager's Awake must run before this
        // Start.
        TimeManager.Instance.TimePass += TimePass;
        MainEventCenter.Instance.Logout.AddListener(OnLogOut);
    }

    void TimePass(long serverTime)
    {
        // Times whose entry was already removed are dropped from the schedule first.
        while (_schedule.Count > 0 && !_eventQueue.ContainsKey(_schedule.Top()))
            _schedule.Pop();
        if (_schedule.Count <= 0)
            return;
        //检查下一个事情
        long updateTime = _schedule.Top();
        // At most one due time fires per TimePass call; several overdue times fire on later calls,
        // one per call.
        if (updateTime <= serverTime)
        {
            // An action that removes or adds events for this time changes what RemoveEvent then
            // does.
            NotifyUpdate(updateTime);
            RemoveEvent(updateTime);
        }
    }

    void NotifyUpdate(long updateTime)
    {
        if (_eventQueue.ContainsKey(updateTime) && _eventQueue[updateTime] != null)
        {
            _eventQueue[updateTime]();
        }
    }

    /// <summary>
    /// 添加事情,表示这个时间有事情发生，会触发传进来的函数
    /// </summary>
    /// <param name="updateTime">有事情发生的时间.时间戳</param>
    /// <param name="method">需要触发的函数</param>
    public void AddEvent(long updateTime, System.Action method)
    {
        // Only a new time is pushed onto the schedule; more actions for the same time join its
        // delegate.
        if (!_eventQueue.ContainsKey(updateTime))
        {
            _schedule.Push(updateTime);
            _eventQueue[updateTime] = method;
        }
        else
        {
            //累加方法
            _eventQueue[updateTime] += method;
        }
    }
    /// <summary>
    /// 移除队列里的整个事件
    /// </summary>
    /// <param name="updateTime"></param>
    public void RemoveEvent(long updateTime)
    {
        if (_eventQueue.ContainsKey(updateTime))
        {
            _eventQueue[updateTime] = null;
            _eventQueue.Remove(updateTime);
            // Only a top time is popped here; a removed time deeper in the schedule is dropped
            // later in TimePass.
            if (_schedule.Count > 0 && _schedule.Top() == updateTime)
                _schedule.Pop();
        }
    }
    /// <summary>
    /// 移除某个时间的单个方法
    /// </summary>
    /// <param name="method"></param>
    public void RemoveEvent(long updateTime, System.Action method)
    {
        if (_eventQueue.ContainsKey(updateTime))
        {
            _eventQueue[updateTime] -= method;

            // Once the last action for a time is removed, that whole time entry is removed too.
            if (_eventQueue[updateTime] == null)
            {
                RemoveEvent(updateTime);
            }
        }
    }
    /// <summary>
    /// 如果指定的事件队列已经列入下次逻辑调用的事件队列中,返回true,否则返回false.
    /// </summary>
    /// <param name="method">事件委托</param>
    /// <returns></returns>
    public bool ContainEvent(long updateTime, System.Action method)
    {
        if (_eventQueue.ContainsKey(updateTime) && _eventQueue[updateTime] != null)
        {
            // Checks each action combined at this time.
            foreach (var eventhandle in _eventQueue[updateTime].GetInvocationList())
            {
                if (eventhandle.Equals(method))
                {
                    return true;
                }
            }
        }
        return false;
    }

    void OnLogOut()
    {
        // On logout all pending events are dropped without being run.
        _schedule.Clear();
        _eventQueue.Clear();
    }
}
