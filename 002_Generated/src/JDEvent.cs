/*
 * Provides named events with zero to four arguments, each wrapping one multicast delegate.
 * AddListener combines a listener into the delegate, and RemoveListener takes out its last
 * matching occurrence. Broadcast invokes the listeners in the order they were added, and Clear
 * drops them all. The five classes repeat the same logic and differ only in the delegate's number
 * of arguments.
 */
using System;

public class JDEvent
{
    /// <summary>
    /// EventName is stored for callers only; none of these classes read it.
    /// </summary>
    public string EventName { get; private set; }

    /// <summary>
    /// Null while nothing is subscribed; adding the same listener twice makes it run twice per
    /// Broadcast.
    /// </summary>
    private Action _action;
    public JDEvent(string name="")
    {
        EventName = name;
    }

    public void AddListener(Action listener)
    {
        _action += listener;
    }

    /// <summary>
    /// Removing a listener that was never added leaves the delegate unchanged; removing the last
    /// one sets it back to null.
    /// </summary>
    public void RemoveListener(Action listener)
    {
        if (_action != null)
        {
            _action -= listener;
        }
    }

    /// <summary>
    /// An exception thrown by one listener ends the invocation, so the listeners after it don't run
    /// for that broadcast.
    /// </summary>
    public void Broadcast()
    {
        if (_action != null)
        {
            _action.Invoke();
        }
    }

    public void Clear()
    {
        _action = null;
    }

}

public class JDEvent<T>
{
    public string EventName { get; private set; }

    private Action<T> _action;
    public JDEvent(string name = "")
    {
        EventName = name;
    }

    public void AddListener(Action<T> listener)
    {
        _action += listener;
    }

    public void RemoveListener(Action<T> listener)
    {
        if (_action != null)
        {
            _action -= listener;
        }
    }

    /// <summary>
    /// The same argument is passed to every listener, so a change one listener makes to a
    /// reference-type argument is visible to the listeners after it.
    /// </summary>
    public void Broadcast(T p1)
    {
        if (_action != null)
        {
            _action.Invoke(p1);
        }
    }

    public void Clear()
    {
        _action = null;
    }
}


public class JDEvent<T1,T2>
{
    public string EventName { get; private set; }

    private Action<T1,T2> _action;
    public JDEvent(string name = "")
    {
        EventName = name;
    }

    public void AddListener(Action<T1, T2> listener)
    {
        _action += listener;
    }

    public void RemoveListener(Action<T1, T2> listener)
    {
        if (_action != null)
        {
            _action -= listener;
        }
    }

    public void Broadcast(T1 p1, T2 p2)
    {
        if (_action != null)
        {
            _action.Invoke(p1,p2);
        }
    }

    public void Clear()
    {
        _action = null;
    }
}


public class JDEvent<T1, T2,T3>
{
    public string EventName { get; private set; }

    private Action<T1, T2,T3> _action;
    public JDEvent(string name = "")
    {
        EventName = name;
    }

    public void AddListener(Action<T1, T2, T3> listener)
    {
        _action += listener;
    }

    public void RemoveListener(Action<T1, T2, T3> listener)
    {
        if (_action != null)
        {
            _action -= listener;
        }
    }

    public void Broadcast(T1 p1, T2 p2,T3 p3)
    {
        if (_action != null)
        {
            _action.Invoke(p1, p2,p3);
        }
    }

    public void Clear()
    {
        _action = null;
    }
}


public class JDEvent<T1, T2,T3,T4>
{
    public string EventName { get; private set; }

    private Action<T1, T2, T3,T4> _action;
    public JDEvent(string name = "")
    {
        EventName = name;
    }

    public void AddListener(Action<T1, T2, T3,T4> listener)
    {
        _action += listener;
    }

    public void RemoveListener(Action<T1, T2, T3,T4> listener)
    {
        if (_action != null)
        {
            _action -= listener;
        }
    }

    public void Broadcast(T1 p1, T2 p2, T3 p3,T4 p4)
    {
        if (_action != null)
        {
            _action.Invoke(p1, p2, p3,p4);
        }
    }

    public void Clear()
    {
        _action = null;
    }
}
