using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs actions later on the main thread: in the next frame or after a delay (game time).
/// Also the shared host for coroutines of plain (non-MonoBehaviour) classes.
/// </summary>
public class _Scheduler : MonoBehaviour
{
    private class Task
    {
        public int Frame;
        public float Time;
        public Action Action;
    }

    private readonly List<Task> _tasks = new List<Task>();

    public static _Scheduler Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    private void OnDestroy()
    {
        if (Instance == this) Instance = null;
    }

    public void PerformInNextFrame(Action action)
    {
        _tasks.Add(new Task { Frame = UnityEngine.Time.frameCount, Time = -1f, Action = action });
    }

    public void PerformWithDelay(float delay, Action action)
    {
        _tasks.Add(new Task { Frame = -1, Time = UnityEngine.Time.time + delay, Action = action });
    }

    private void Update()
    {
        int frame = UnityEngine.Time.frameCount;
        float now = UnityEngine.Time.time;
        var due = new List<Task>();
        for (int i = 0; i < _tasks.Count; i++)
        {
            Task t = _tasks[i];
            if (t.Frame >= 0 ? frame > t.Frame : now >= t.Time)
            {
                due.Add(t);
                _tasks.RemoveAt(i--);
            }
        }
        foreach (Task t in due)
        {
            if (t.Action != null) t.Action();
        }
    }
}
