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

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    // An operation that finishes later. Subclasses (web requests, bundle/scene loads) either call SetDone()
    // or pass a check function; a coroutine that yields it waits until it is done.
    public class AsyncOperation : YieldInstruction
    {
        bool m_Done;
        readonly Func<bool> m_Check;
        readonly Func<float> m_ProgressFn;

        public AsyncOperation() { }
        public AsyncOperation(Func<bool> isDone, Func<float> progress = null) { m_Check = isDone; m_ProgressFn = progress; }

        public bool isDone => m_Done || m_Check != null && m_Check();
        public float progress => isDone ? 1f : m_ProgressFn != null ? m_ProgressFn() : 0f;
        public bool allowSceneActivation { get; set; } = true;
        public void SetDone() { m_Done = true; }
    }
}
