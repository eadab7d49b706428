// Stand-in for Unity's player loop and Time: the host drives frames through PlayerLoop.Tick().
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static float s_Time, s_Unscaled;
        internal static int s_Frame;
        public static float time => s_Time;
        public static float unscaledTime => s_Unscaled;
        /// <summary>
        /// deltaTime is the fixed FrameSeconds (1/30 s) times timeScale, not the measured frame
        /// time that Unity reports.
        /// </summary>
        public static float deltaTime => PlayerLoop.FrameSeconds * timeScale;
        // the wall clock since start, as in Unity (game time runs by frames)
        public static float realtimeSinceStartup => (float)s_Startup.Elapsed.TotalSeconds;
        static readonly System.Diagnostics.Stopwatch s_Startup = System.Diagnostics.Stopwatch.StartNew();
        public static int frameCount => s_Frame;
        public static float timeScale { get; set; } = 1f;
        /// <summary>
        /// The value is only stored: Tick calls no FixedUpdate, unlike Unity's loop.
        /// </summary>
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    // The frame driver of the stand-in (not a Unity API): one Tick() = one frame.
    public static class PlayerLoop
    {
        public const float FrameSeconds = 1f / 30f;
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> s_Destroys = new List<(Object, float)>();
        static readonly List<Action> s_NextFrame = new List<Action>();
        static bool s_QuitSent;

        /// <summary>Set by Application.Quit; the host ends the run when it sees it.</summary>
        public static bool QuitRequested { get; private set; }
        public static event Action QuitRequestedEvent;
        /// <summary>Raised every frame after the MonoBehaviour Updates (for stand-ins that need a tick, e.g. tweens).</summary>
        public static event Action Updating;
        /// <summary>Raised every frame after LateUpdate.</summary>
        public static event Action LateUpdating;

        internal static void RequestQuit() { if (!QuitRequested) { QuitRequested = true; QuitRequestedEvent?.Invoke(); } }
        internal static void Register(MonoBehaviour b) { s_Behaviours.Add(b); }
        internal static void Unregister(MonoBehaviour b) { s_Dirty = true; }
        static bool s_Dirty;
        internal static void QueueDestroy(Object o, float delay) { s_Destroys.Add((o, Time.s_Time + Math.Max(0, delay))); }
        /// <summary>Runs an action at the start of the next frame.</summary>
        public static void NextFrame(Action a) { lock (s_NextFrame) s_NextFrame.Add(a); }

        /// <summary>One frame: Start, Update, coroutines, LateUpdate, end-of-frame coroutines, deferred destroys.</summary>
        public static void Tick()
        {
            if (Time.s_Frame > 0) { Time.s_Time += Time.deltaTime; Time.s_Unscaled += FrameSeconds; }
            Time.s_Frame++;
            Action[] next; lock (s_NextFrame) { next = s_NextFrame.ToArray(); s_NextFrame.Clear(); }
            foreach (var a in next) Safe(a);
            if (s_Dirty) { s_Behaviours.RemoveAll(b => b.m_Destroyed); s_Dirty = false; }
            var list = s_Behaviours.ToArray();
            foreach (var b in list)
                if (b.m_On && !b.m_Started && !b.m_Destroyed) { b.m_Started = true; Messages.Call(b, Messages.Start); }
            foreach (var b in list)
                if (b.m_On && b.m_Started && !b.m_Destroyed) Messages.Call(b, Messages.Update);
            Raise(Updating);
            RunCoroutines(false);
            foreach (var b in s_Behaviours.ToArray())
                if (b.m_On && b.m_Started && !b.m_Destroyed) Messages.Call(b, Messages.LateUpdate);
            Raise(LateUpdating);
            RunCoroutines(true);
            ProcessDestroys();
        }

        /// <summary>Sends a message (e.g. OnApplicationFocus/OnApplicationPause/OnApplicationQuit) to every active behaviour.</summary>
        public static void SendMessageToAll(string methodName, object value = null)
        {
            foreach (var b in s_Behaviours.ToArray())
                if (b.m_On && !b.m_Destroyed) Messages.Call(b, methodName, value, value != null);
        }

        /// <summary>Ends the run like Unity does: OnApplicationQuit to all behaviours (once).</summary>
        public static void Shutdown()
        {
            if (s_QuitSent) return;
            s_QuitSent = true;
            SendMessageToAll("OnApplicationQuit");
        }

        static void Raise(Action a) { if (a != null) Safe(a); }
        static void Safe(Action a) { try { a(); } catch (Exception e) { Debug.LogException(e); } }

        static void ProcessDestroys()
        {
            if (s_Destroys.Count == 0) return;
            var due = s_Destroys.FindAll(d => d.at <= Time.s_Time);
            s_Destroys.RemoveAll(d => d.at <= Time.s_Time);
            foreach (var d in due) Object.DestroyNow(d.obj);
        }

        internal static void StartCoroutine(Coroutine co)
        {
            s_Coroutines.Add(co);
            Step(co);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                if (!co.m_Owner || !co.m_Owner.m_GameObject.activeInHierarchy) { co.Stop(); continue; }
                if ((co.m_Wait is WaitForEndOfFrame) != endOfFrame) continue;
                if (!Ready(co)) continue;
                Step(co);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        static bool Ready(Coroutine co)
        {
            if (Time.s_Frame < co.m_ReadyFrame) return false;
            switch (co.m_Wait)
            {
                case WaitForSeconds _: return (co.m_Realtime ? Time.s_Unscaled : Time.s_Time) >= co.m_ReadyTime;
                case AsyncOperation op: return op.isDone;
                case Coroutine c: return c.m_Done;
                default: return true;
            }
        }

        static void Step(Coroutine co)
        {
            while (!co.m_Done)
            {
                var top = co.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e, co.m_Owner); co.Stop(); return; }
                if (co.m_Done) return;
                if (!moved)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) { co.Stop(); return; }
                    continue;
                }
                var y = top.Current;
                co.m_Wait = y;
                co.m_ReadyFrame = Time.s_Frame + 1;
                switch (y)
                {
                    case IEnumerator nested: co.m_Stack.Push(nested); continue;
                    case WaitForSeconds w: co.m_ReadyTime = Time.s_Time + w.m_Seconds; co.m_Realtime = false; break;
                    case AsyncOperation op: if (op.isDone) co.m_ReadyFrame = Time.s_Frame; break;
                    case Coroutine c: if (c.m_Done) co.m_ReadyFrame = Time.s_Frame; break;
                    case WaitForEndOfFrame _: co.m_ReadyFrame = Time.s_Frame; break;
                }
                return;
            }
        }
    }
}
