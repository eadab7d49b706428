// Stand-in for Unity's yield instructions: Coroutine, WaitForSeconds, WaitForEndOfFrame, CustomYieldInstruction, AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Root;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal string m_MethodName;
        internal bool m_Done;
        internal object m_Wait;          // what the routine waits for
        internal int m_ReadyFrame;       // earliest frame to resume
        internal float m_ReadyTime;      // game time (WaitForSeconds)
        internal bool m_Realtime;

        internal Coroutine(MonoBehaviour owner, IEnumerator root) { m_Owner = owner; m_Root = root; m_Stack.Push(root); }
        internal void Stop()
        {
            if (m_Done) return;
            m_Done = true;
            m_Stack.Clear();
            m_Owner?.m_Coroutines.Remove(this);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float m_Until;
        public override bool keepWaiting => Time.unscaledTime < m_Until;
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public override bool keepWaiting => !m_Predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public override bool keepWaiting => m_Predicate();
    }

    // An operation that finishes later. Subclasses (web requests, bundle/scene loads) either call SetDone()
    // or pass a check function; the frame loop polls pending operations and raises `completed` once.
    public class AsyncOperation : YieldInstruction
    {
        bool m_Done, m_Notified;
        float m_Progress;
        readonly Func<bool> m_Check;
        readonly Func<float> m_ProgressFn;
        Action<AsyncOperation> m_Completed;

        public AsyncOperation() { PlayerLoop.TrackOperation(this); }
        public AsyncOperation(Func<bool> isDone, Func<float> progress = null) : this() { m_Check = isDone; m_ProgressFn = progress; }

        public bool isDone => m_Done || m_Check != null && m_Check();
        public float progress { get => isDone ? 1f : m_ProgressFn != null ? m_ProgressFn() : m_Progress; protected set => m_Progress = value; }
        public bool allowSceneActivation { get; set; } = true;
        public void SetDone() { m_Done = true; Notify(); }

        // returns true once the operation has finished and its listeners were told
        internal bool Notify()
        {
            if (m_Notified) return true;
            if (!isDone) return false;
            m_Notified = true;
            try { m_Completed?.Invoke(this); } catch (Exception e) { Debug.LogException(e); }
            return true;
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;
    }
}
