// Stand-in for DOTween's static entry (DG.Tweening.DOTween) and its frame driver component.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public class DOTween
    {
        static readonly List<Tween> _roots = new List<Tween>();
        static DOTweenComponent _driver;

        internal static void Register(Tween t)
        {
            _roots.Add(t);
            if (_driver == null)
            {
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                _driver = go.AddComponent<DOTweenComponent>();
            }
        }

        internal static void Unregister(Tween t) { _roots.Remove(t); }

        internal static void Fire(TweenCallback cb)
        {
            if (cb == null) return;
            try { cb(); }
            catch (Exception e) { Debug.LogWarning("DOTween: an error inside a tween callback was caught: " + e); }
        }

        // Advances every root tween (nested ones are driven by their Sequence).
        internal static void Step(float dt)
        {
            foreach (var t in _roots.ToArray())
            {
                if (!t.active) continue;
                if (t.TargetDestroyed) { t.DoKill(); continue; }
                try { t.Advance(dt); }
                catch (Exception e)
                {
                    Debug.LogWarning("DOTween: tween killed after an error in its target: " + e.Message);
                    t.DoKill();
                }
            }
        }

        public static Sequence Sequence() { return new Sequence(); }

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new TweenerCore<float, float, FloatOptions>(null, duration, endValue, () => getter(),
                (a, b, t) => setter(a + (b - a) * t), (a, b) => a + b);
        }

        public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return new TweenerCore<int, int, NoOptions>(null, duration, endValue, () => getter(),
                (a, b, t) => setter((int)Math.Round(a + (b - a) * (double)t)), (a, b) => a + b);
        }

        // Kills every running root tween whose target is targetOrId (no ids are set in this project); returns how many.
        public static int Kill(object targetOrId, bool complete = false)
        {
            if (targetOrId == null) return 0;
            int n = 0;
            foreach (var t in _roots.ToArray())
            {
                if (!t.active || !Equals(t.target, targetOrId)) continue;
                t.Kill(complete);
                n++;
            }
            return n;
        }

        internal static int Pause(object target)
        {
            int n = 0;
            foreach (var t in _roots)
                if (t.active && t.isPlaying && Equals(t.target, target)) { t.isPlaying = false; n++; }
            return n;
        }
    }

    internal class DOTweenComponent : MonoBehaviour
    {
        /// <summary>
        /// Ticks every tween once per frame from Update with Time.deltaTime. This stub has no late,
        /// fixed or time-scale-independent updating, which DOTween offers through SetUpdate.
        /// </summary>
        void Update() { DOTween.Step(Time.deltaTime); }
    }
}
