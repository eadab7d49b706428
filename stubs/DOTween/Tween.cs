// Stand-in for DOTween's core (Demigiant): Tween/Tweener/Sequence/TweenerCore, driven each frame by a hidden DontDestroyOnLoad component.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only a subset of DOTween's Ease values exists here, with the same numbers; eases such as
    /// InSine or OutBounce are missing, and EaseManager evaluates any value it does not list as
    /// OutQuad.
    /// </summary>
    public enum Ease { Unset = 0, Linear = 1, InOutSine = 4, OutQuad = 6, InOutQuad = 7, InQuart = 11, OutQuart = 12, OutExpo = 18, InOutElastic = 25, InBounce = 29 }
    public enum RotateMode { Fast = 0, FastBeyond360 = 1, WorldAxisAdd = 2, LocalAxisAdd = 3 }
    /// <summary>
    /// DOTween's ScrambleMode also has All, Uppercase, Lowercase, Numerals and Custom, but this
    /// stub offers None only.
    /// </summary>
    public enum ScrambleMode { None = 0 }

    public abstract class Tween
    {
        internal float duration, delay, elapsedDelay, position;
        /// <summary>
        /// Every loop here restarts from the beginning through ResetForLoop and the loopStart flag,
        /// and there is no loop type; DOTween also offers Yoyo and Incremental loops.
        /// </summary>
        internal int loops = 1;
        internal Ease ease = Ease.OutQuad;
        internal bool isRelative, autoKill = true, isPlaying = true, active = true, startupDone, started, isComplete, atLoopStart = true;
        internal object target;
        internal Sequence parent;
        internal TweenCallback onStart, onUpdate, onComplete, onKill;

        internal Tween() { DOTween.Register(this); }

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;

        internal abstract void Startup();
        // Moves this tween's own timeline (one loop) from 'from' to 'to'; loopStart: the cycle begins at 'from'.
        internal abstract void ApplyLocal(float from, float to, bool loopStart, bool internalCallbacks);

        internal bool TargetDestroyed => target is UnityEngine.Object uo && uo == null;

        internal void Advance(float dt)
        {
            if (!active || !isPlaying || isComplete) return;
            if (elapsedDelay < delay)
            {
                elapsedDelay += dt;
                if (elapsedDelay < delay) return;
                dt = elapsedDelay - delay;
                elapsedDelay = delay;
            }
            Goto(position + dt, true);
        }

        int LoopOf(float p, float full)
        {
            if (p >= full) return loops - 1;
            return duration > 0 ? (int)(p / duration) : 0;
        }

        internal void Goto(float pos, bool internalCallbacks)
        {
            if (!active) return;
            if (!startupDone) { startupDone = true; Startup(); }
            if (!started) { started = true; DOTween.Fire(onStart); }
            if (duration <= 0 && loops < 0) loops = 1;
            float full = FullDuration;
            if (pos > full) pos = full;
            // A target earlier than the current position is raised to it, so time only moves
            // forward in this stub, whereas DOTween's Goto can also rewind a tween.
            if (pos < position) pos = position;
            int oldL = LoopOf(position, full), newL = LoopOf(pos, full);
            float from = position - oldL * duration;
            while (oldL < newL && active)
            {
                ApplyLocal(from, duration, atLoopStart, internalCallbacks);
                atLoopStart = true; oldL++; from = 0;
            }
            if (!active) return;
            float to = pos >= full ? duration : pos - newL * duration;
            ApplyLocal(from, to, atLoopStart, internalCallbacks);
            atLoopStart = false;
            position = pos;
            DOTween.Fire(onUpdate);
            if (pos >= full && !isComplete && active)
            {
                isComplete = true;
                isPlaying = false;
                DOTween.Fire(onComplete);
                if (autoKill && parent == null) DoKill();
            }
        }

        internal void ResetForLoop()
        {
            position = 0; isComplete = false; atLoopStart = true;
        }

        internal void DoKill()
        {
            if (!active) return;
            active = false;
            isPlaying = false;
            DOTween.Unregister(this);
            DOTween.Fire(onKill);
            if (this is Sequence s) s.DeactivateChildren();
        }

        internal void DoComplete(bool withCallbacks)
        {
            if (!active || parent != null || loops < 0 || isComplete) return;
            elapsedDelay = delay;
            Goto(FullDuration, withCallbacks);
        }
    }

    public abstract class Tweener : Tween
    {
    }

    public sealed class Sequence : Tween
    {
        sealed class Item { public float pos; public Tween tween; public TweenCallback callback; }
        readonly List<Item> items = new List<Item>();
        internal float lastInsert;

        internal Sequence() { }

        internal void AddItem(float at, Tween t, TweenCallback cb)
        {
            var it = new Item { pos = at, tween = t, callback = cb };
            int i = items.Count;
            while (i > 0 && items[i - 1].pos > at) i--;
            items.Insert(i, it);
        }

        internal void Nest(float at, Tween t)
        {
            if (t == null || t.parent != null || !t.active || t == this) return;
            DOTween.Unregister(t);
            t.parent = this;
            t.autoKill = false;
            if (t.loops < 0) t.loops = 1;
            at += t.delay;
            t.delay = t.elapsedDelay = 0;
            lastInsert = at;
            AddItem(at, t, null);
            float end = at + t.FullDuration;
            if (end > duration) duration = end;
        }

        internal override void Startup() { }

        internal override void ApplyLocal(float from, float to, bool loopStart, bool internalCallbacks)
        {
            if (loopStart)
                foreach (var it in items) if (it.tween != null) it.tween.ResetForLoop();
            foreach (var it in items.ToArray())
            {
                if (!active) return;
                if (it.callback != null)
                {
                    if ((loopStart ? it.pos >= from : it.pos > from) && it.pos <= to && internalCallbacks) DOTween.Fire(it.callback);
                    continue;
                }
                var t = it.tween;
                if (to < it.pos || t.isComplete || !t.active) continue;
                if (t.TargetDestroyed) continue;
                t.Goto(to >= duration ? t.FullDuration : Math.Min(to - it.pos, t.FullDuration), internalCallbacks);
            }
        }

        internal void DeactivateChildren()
        {
            foreach (var it in items)
                if (it.tween != null) { it.tween.active = false; it.tween.isPlaying = false; if (it.tween is Sequence s) s.DeactivateChildren(); }
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener
    {
        internal T2 startValue, endValue;
        internal Func<T2> getStart;
        internal Action<T2, T2, float> apply;
        internal Func<T2, T2, T2> add;

        internal TweenerCore(object target, float duration, T2 endValue, Func<T2> getStart, Action<T2, T2, float> apply, Func<T2, T2, T2> add)
        {
            this.target = target; this.duration = duration; this.endValue = endValue;
            this.getStart = getStart; this.apply = apply; this.add = add;
        }

        internal override void Startup()
        {
            startValue = getStart();
            if (isRelative && add != null) endValue = add(startValue, endValue);
        }

        internal override void ApplyLocal(float from, float to, bool loopStart, bool internalCallbacks)
        {
            float t = duration <= 0 ? 1f : to / duration;
            apply(startValue, endValue, EaseManager.Evaluate(ease, t));
        }
    }

    internal static class EaseManager
    {
        const float PI = (float)Math.PI;

        internal static float Evaluate(Ease ease, float t)
        {
            if (t <= 0) return 0;
            if (t >= 1) return 1;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(PI * t) - 1);
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: { float u = 1 - t; return 1 - u * u * u * u; }
                case Ease.OutExpo: return 1 - (float)Math.Pow(2, -10 * t);
                case Ease.InBounce: return 1 - OutBounce(1 - t);
                case Ease.InOutElastic:
                {
                    const float p = 0.45f, s = p / 4;
                    float u = t * 2 - 1;
                    float w = (float)Math.Sin((u - s) * (2 * PI) / p);
                    return u < 0 ? -0.5f * (float)Math.Pow(2, 10 * u) * w : 0.5f * (float)Math.Pow(2, -10 * u) * w + 1;
                }
                default: return -t * (t - 2); // OutQuad, DOTween's default ease
            }
        }

        static float OutBounce(float t)
        {
            if (t < 1 / 2.75f) return 7.5625f * t * t;
            if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    /// <summary>
    /// These option structs are empty here, while DOTween's carry settings (FloatOptions and
    /// VectorOptions hold snapping, ColorOptions holds alphaOnly), so no plugin option can change a
    /// tween in this stub.
    /// </summary>
    public struct NoOptions { }
    public struct FloatOptions { }
    public struct VectorOptions { }
    public struct ColorOptions { }
    public struct QuaternionOptions { }
    public struct StringOptions { }
}
