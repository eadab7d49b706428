/*
 * Runs IEnumerator routines outside MonoBehaviour, keeping each one as a stack so a nested
 * enumerator resumes its parent when it ends. StartCoroutine steps a routine at once, and Update
 * resumes the routines whose wait is over. Step advances a routine until it yields something to
 * wait on and records that wait in its Routine. Stop requests only mark routines as Stopped and a
 * RemoveAll pass removes them, so a routine stopped while Update is iterating is skipped rather
 * than stepped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Coroutines for plain (non-MonoBehaviour) game objects, keyed by a GameObject so they can be
/// stopped together. Game.CoroutineUpdate calls Update once per frame. A routine may yield null,
/// WaitForEndOfFrame, WaitForSeconds, an AsyncOperation, a CustomYieldInstruction (WWW, WaitUntil…)
/// or a nested IEnumerator; a routine whose key GameObject is destroyed stops.
/// </summary>
public class JDCoroutine
{
    private static JDCoroutine _instance;

    public static JDCoroutine Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new JDCoroutine();
            }
            return _instance;
        }
    }

    /// <summary>
    /// WaitForSeconds keeps its duration in a non-public field, read here through reflection. If
    /// the field is not found, every WaitForSeconds becomes a wait of about one frame.
    /// </summary>
    private static readonly FieldInfo _secondsField =
        typeof(WaitForSeconds).GetField("m_Seconds", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

    private class Routine
    {
        public GameObject Key;
        public bool HasKey;
        public readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        public float WaitUntilTime;
        public AsyncOperation WaitOperation;
        public bool Stopped;
    }

    private readonly List<Routine> _routines = new List<Routine>();
    private readonly List<Routine> _running = new List<Routine>();

    public void StartCoroutine(GameObject key, IEnumerator routine)
    {
        if (routine == null)
        {
            return;
        }
        // HasKey separates a routine started with no key, which runs until it ends, from one whose
        // key was later destroyed, which Unity's == then reports as null.
        var r = new Routine { Key = key, HasKey = !ReferenceEquals(key, null) };
        r.Stack.Push(routine);
        _routines.Add(r);
        // 与Unity一致: 立即执行到第一个yield
        Step(r);
    }

    public void StopCoroutines(GameObject key)
    {
        foreach (Routine r in _routines)
        {
            // Keys are compared by reference, so passing null stops the routines that were started
            // with no key.
            if (ReferenceEquals(r.Key, key))
            {
                r.Stopped = true;
            }
        }
        _routines.RemoveAll(r => r.Stopped);
    }

    public void StopAll()
    {
        foreach (Routine r in _routines)
        {
            r.Stopped = true;
        }
        _routines.Clear();
    }

    public void Update()
    {
        _running.Clear();
        // Iterating a copy lets code run from Step start or stop routines without breaking the
        // loop. Routines started during this pass get only the first Step that StartCoroutine
        // gives them.
        _running.AddRange(_routines);
        foreach (Routine r in _running)
        {
            if (r.Stopped)
            {
                continue;
            }
            if (r.HasKey && r.Key == null)
            {
                r.Stopped = true;
                continue;
            }
            if (r.WaitOperation != null)
            {
                if (!r.WaitOperation.isDone)
                {
                    continue;
                }
                r.WaitOperation = null;
            }
            // A WaitUntilTime of 0 means no timed wait. For example, WaitForSeconds(2) yielded at
            // Time.time 10 sets 12, and the routine resumes in the first Update at or after 12.
            if (r.WaitUntilTime > 0f)
            {
                if (Time.time < r.WaitUntilTime)
                {
                    continue;
                }
                r.WaitUntilTime = 0f;
            }
            Step(r);
        }
        _routines.RemoveAll(r => r.Stopped);
    }

    // runs the routine until it yields something to wait for, or ends
    private void Step(Routine r)
    {
        while (!r.Stopped && r.Stack.Count > 0)
        {
            IEnumerator top = r.Stack.Peek();
            bool more;
            try
            {
                more = top.MoveNext();
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogException(e);
                r.Stopped = true;
                return;
            }
            if (!more)
            {
                // A finished nested enumerator is popped and the loop continues, so its parent
                // resumes in the same frame.
                r.Stack.Pop();
                continue;
            }
            object current = top.Current;
            if (current == null || current is WaitForEndOfFrame || current is WaitForFixedUpdate)
            {
                return;
            }
            WaitForSeconds wait = current as WaitForSeconds;
            if (wait != null)
            {
                float seconds = _secondsField != null ? (float)_secondsField.GetValue(wait) : 0f;
                // The 0.0001 floor keeps WaitUntilTime above 0, so a zero or unread duration waits
                // for the next frame instead of being read as no wait.
                r.WaitUntilTime = Time.time + Math.Max(seconds, 0.0001f);
                return;
            }
            AsyncOperation op = current as AsyncOperation;
            if (op != null)
            {
                // An operation that is already done still costs one frame, because the routine
                // returns here without recording a wait.
                if (!op.isDone)
                {
                    r.WaitOperation = op;
                }
                return;
            }
            IEnumerator nested = current as IEnumerator;
            if (nested != null)
            {
                // CustomYieldInstruction: MoveNext is "keep waiting"
                r.Stack.Push(nested);
                // CustomYieldInstruction.Current is null, so while keepWaiting holds, each later
                // MoveNext yields null and the routine checks again next frame. One that is
                // already finished is popped at once.
                if (nested is CustomYieldInstruction)
                {
                    if (!((CustomYieldInstruction)nested).keepWaiting)
                    {
                        r.Stack.Pop();
                        continue;
                    }
                    return;
                }
                continue;
            }
            // anything else (e.g. a Coroutine) waits one frame
            return;
        }
        if (r.Stack.Count == 0)
        {
            r.Stopped = true;
        }
    }

    public static IEnumerator PerformInNextFrame(Action callback)
    {
        yield return null;
        if (callback != null)
        {
            callback();
        }
    }

    public static IEnumerator Delay(float seconds, Action callback)
    {
        // With seconds at or below 0 nothing is yielded, so the callback runs inside
        // StartCoroutine's first Step.
        if (seconds > 0f)
        {
            yield return new WaitForSeconds(seconds);
        }
        if (callback != null)
        {
            callback();
        }
    }
}
