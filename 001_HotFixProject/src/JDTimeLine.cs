/*
 * Fires each JDTimeLineArg once, in time order, when the time since Start reaches its Time. Start
 * may be called again to replay from the first step.
 */
using System.Collections.Generic;

/// <summary>
/// Runs callbacks at fixed times after Start; the owner calls Update every frame.
/// </summary>
public class JDTimeLine
{
    private readonly List<JDTimeLineArg> _args = new List<JDTimeLineArg>();
    private float _startTime;
    private bool _running;
    private int _next;

    public bool IsRunning
    {
        get { return _running; }
    }

    public void Add(JDTimeLineArg arg)
    {
        _args.Add(arg);
        // 按时间排序, 保证先到先执行 (List.Sort 不稳定: 同一时间的回调顺序不定)
        _args.Sort((a, b) => a.Time == b.Time ? 0 : (a.Time < b.Time ? -1 : 1));
    }

    public void Clear()
    {
        _args.Clear();
        _running = false;
        _next = 0;
    }

    public void Start()
    {
        _startTime = UnityEngine.Time.time;
        _next = 0;
        _running = true;
    }

    public void Update()
    {
        if (!_running)
        {
            return;
        }
        float elapsed = UnityEngine.Time.time - _startTime;
        // Every due step fires in the same Update: with steps at 0.5 and 1.0 and 1.2 seconds
        // elapsed, both run. Checking _running lets a callback that calls Clear stop the rest.
        while (_running && _next < _args.Count && _args[_next].Time <= elapsed)
        {
            JDTimeLineArg arg = _args[_next++];
            if (arg.Callback != null)
            {
                arg.Callback();
            }
        }
        if (_next >= _args.Count)
        {
            _running = false;
        }
    }
}
