// Stand-in for DOTween's extension classes: settings, tween control and the shortcut tweens (core + UI/Sprite modules).
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static Sequence Append(this Sequence s, Tween t) { if (s != null && t != null) s.Nest(s.duration, t); return s; }
        public static Sequence Join(this Sequence s, Tween t) { if (s != null && t != null) s.Nest(s.lastInsert, t); return s; }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { if (s != null && t != null) s.Nest(atPosition, t); return s; }
        public static Sequence AppendInterval(this Sequence s, float interval) { if (s != null) s.duration += interval; return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { if (s != null && callback != null) s.AddItem(s.duration, null, callback); return s; }
        public static Sequence PrependCallback(this Sequence s, TweenCallback callback) { if (s != null && callback != null) s.AddItem(0, null, callback); return s; }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onKill = action; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStart = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onUpdate = action; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null && !t.started && t.parent == null) t.delay = delay; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            if (t != null && !t.startupDone && t.parent == null) t.loops = loops == 0 ? 1 : (loops < 0 ? -1 : loops);
            return t;
        }
        public static T SetRelative<T>(this T t) where T : Tween { if (t != null && !t.startupDone) t.isRelative = true; return t; }
    }

    public static class TweenExtensions
    {
        public static void Complete(this Tween t) { Complete(t, false); }
        public static void Complete(this Tween t, bool withCallbacks) { if (t != null) t.DoComplete(withCallbacks); }
        public static bool IsPlaying(this Tween t) { return t != null && t.active && t.isPlaying && !t.isComplete; }

        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active || t.parent != null) return;
            if (complete)
            {
                t.DoComplete(true);
                if (!t.active) return;
            }
            t.DoKill();
        }
    }

    public static class ShortcutExtensions
    {
        static float L(float a, float b, float t) { return a + (b - a) * t; }
        static Vector3 LV(Vector3 a, Vector3 b, float t, bool snap)
        {
            var v = new Vector3(L(a.x, b.x, t), L(a.y, b.y, t), L(a.z, b.z, t));
            return snap ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
        }
        static Vector3 AddV(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        static float Snap(float v, bool snap) { return snap ? (float)Math.Round(v) : v; }

        internal static TweenerCore<Vector3, Vector3, VectorOptions> Vec(object target, float duration, Vector3 end, Func<Vector3> get, Action<Vector3> set, bool snap)
        {
            return new TweenerCore<Vector3, Vector3, VectorOptions>(target, duration, end, get, (a, b, t) => set(LV(a, b, t, snap)), AddV);
        }

        // One axis (0=x,1=y,2=z) of a vector property; the other axes keep whatever they are at each step.
        internal static TweenerCore<Vector3, Vector3, VectorOptions> Axis(object target, float duration, float end, int axis, Func<Vector3> get, Action<Vector3> set, bool snap)
        {
            var e = new Vector3(axis == 0 ? end : 0, axis == 1 ? end : 0, axis == 2 ? end : 0);
            return new TweenerCore<Vector3, Vector3, VectorOptions>(target, duration, e, get, (a, b, t) =>
            {
                var v = get();
                if (axis == 0) v.x = Snap(L(a.x, b.x, t), snap);
                else if (axis == 1) v.y = Snap(L(a.y, b.y, t), snap);
                else v.z = Snap(L(a.z, b.z, t), snap);
                set(v);
            }, AddV);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        { return Vec(target, duration, endValue, () => target.position, v => target.position = v, snapping); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        { return Axis(target, duration, endValue, 0, () => target.position, v => target.position = v, snapping); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        { return Axis(target, duration, endValue, 1, () => target.position, v => target.position = v, snapping); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        { return Vec(target, duration, endValue, () => target.localPosition, v => target.localPosition = v, snapping); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        { return Axis(target, duration, endValue, 0, () => target.localPosition, v => target.localPosition = v, snapping); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        { return Axis(target, duration, endValue, 1, () => target.localPosition, v => target.localPosition = v, snapping); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
        { return Axis(target, duration, endValue, 2, () => target.localPosition, v => target.localPosition = v, snapping); }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        { return Vec(target, duration, endValue, () => target.localScale, v => target.localScale = v, false); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
        { return DOScale(target, new Vector3(endValue, endValue, endValue), duration); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleX(this Transform target, float endValue, float duration)
        { return Axis(target, duration, endValue, 0, () => target.localScale, v => target.localScale = v, false); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleY(this Transform target, float endValue, float duration)
        { return Axis(target, duration, endValue, 1, () => target.localScale, v => target.localScale = v, false); }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleZ(this Transform target, float endValue, float duration)
        { return Axis(target, duration, endValue, 2, () => target.localScale, v => target.localScale = v, false); }

        static TweenerCore<Quaternion, Vector3, QuaternionOptions> Rotate(Transform target, Vector3 endValue, float duration, RotateMode mode, bool local)
        {
            Quaternion startRot = Quaternion.identity;
            Func<Quaternion> get = () => local ? target.localRotation : target.rotation;
            Action<Quaternion> set = q => { if (local) target.localRotation = q; else target.rotation = q; };
            Func<Vector3> start = () =>
            {
                startRot = get();
                return local ? target.localEulerAngles : target.eulerAngles;
            };
            Action<Vector3, Vector3, float> apply = (a, b, t) =>
            {
                if (mode == RotateMode.LocalAxisAdd) { set(startRot * Quaternion.Euler(b.x * t, b.y * t, b.z * t)); return; }
                if (mode == RotateMode.WorldAxisAdd) { set(Quaternion.Euler(b.x * t, b.y * t, b.z * t) * startRot); return; }
                float dx = b.x - a.x, dy = b.y - a.y, dz = b.z - a.z;
                if (mode == RotateMode.Fast) { dx = Wrap(dx); dy = Wrap(dy); dz = Wrap(dz); }
                set(Quaternion.Euler(a.x + dx * t, a.y + dy * t, a.z + dz * t));
            };
            return new TweenerCore<Quaternion, Vector3, QuaternionOptions>(target, duration, endValue, start, apply, AddV);
        }

        static float Wrap(float d)
        {
            d %= 360f;
            if (d > 180f) d -= 360f; else if (d < -180f) d += 360f;
            return d;
        }

        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        { return Rotate(target, endValue, duration, mode, false); }
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        { return Rotate(target, endValue, duration, mode, true); }

        // Shakes the scale around its start with decaying swings and ends exactly where it started.
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            if (elasticity < 0) elasticity = 0; else if (elasticity > 1) elasticity = 1;
            var tw = new TweenerCore<Vector3, Vector3, VectorOptions>(target, duration, punch, () => target.localScale, (a, b, t) =>
            {
                float s = (float)Math.Sin(t * Math.PI * Math.Max(1, vibrato));
                if (s < 0) s *= elasticity;
                s *= 1 - t;
                target.localScale = new Vector3(a.x + b.x * s, a.y + b.y * s, a.z + b.z * s);
            }, null);
            tw.ease = Ease.Linear;
            return tw;
        }

        // Moves by byValue, adding only the difference since the last step so other tweens on the same transform can blend.
        public static Tweener DOBlendableLocalMoveBy(this Transform target, Vector3 byValue, float duration, bool snapping = false)
        {
            Vector3 done = Vector3.zero;
            return new TweenerCore<Vector3, Vector3, VectorOptions>(target, duration, byValue, () => Vector3.zero, (a, b, t) =>
            {
                var now = LV(a, b, t, snapping);
                var p = target.localPosition;
                target.localPosition = new Vector3(p.x + now.x - done.x, p.y + now.y - done.y, p.z + now.z - done.z);
                done = now;
            }, AddV);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Material target, float endValue, float duration)
        { return Fade(target, endValue, duration, () => target.color, c => target.color = c); }

        internal static TweenerCore<Color, Color, ColorOptions> Fade(object target, float endValue, float duration, Func<Color> get, Action<Color> set)
        {
            return new TweenerCore<Color, Color, ColorOptions>(target, duration, new Color(0, 0, 0, endValue), get, (a, b, t) =>
            {
                var c = get();
                c.a = L(a.a, b.a, t);
                set(c);
            }, null);
        }

        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
        public static int DOPause(this Component target) { return DOTween.Pause(target); }
    }

    public static class DOTweenModuleUI
    {
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Graphic target, float endValue, float duration)
        { return ShortcutExtensions.Fade(target, endValue, duration, () => target.color, c => target.color = c); }

        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new TweenerCore<float, float, FloatOptions>(target, duration, endValue, () => target.alpha,
                (a, b, t) => target.alpha = a + (b - a) * t, (a, b) => a + b);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Image target, Color endValue, float duration)
        {
            return new TweenerCore<Color, Color, ColorOptions>(target, duration, endValue, () => target.color, (a, b, t) =>
                target.color = new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t), null);
        }

        public static TweenerCore<float, float, FloatOptions> DOValue(this Slider target, float endValue, float duration, bool snapping = false)
        {
            return new TweenerCore<float, float, FloatOptions>(target, duration, endValue, () => target.value, (a, b, t) =>
            {
                float v = a + (b - a) * t;
                target.value = snapping ? (float)Math.Round(v) : v;
            }, (a, b) => a + b);
        }

        // Types endValue over the current text, left to right; with rich text on, a tag is shown whole or not at all.
        public static TweenerCore<string, string, StringOptions> DOText(this Text target, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            // scrambleMode and scrambleChars are ignored in this stub, so characters not yet
            // revealed show the old text; in DOTween a scramble mode other than None fills them
            // with random characters.
            endValue = endValue ?? "";
            return new TweenerCore<string, string, StringOptions>(target, duration, endValue, () => target.text ?? "", (a, b, t) =>
            {
                int n = (int)Math.Round(b.Length * t);
                if (n > b.Length) n = b.Length;
                if (richTextEnabled && n > 0 && n < b.Length)
                {
                    int open = b.LastIndexOf('<', n - 1), close = open >= 0 ? b.IndexOf('>', open) : -1;
                    if (close >= n) n = close + 1;
                }
                target.text = b.Substring(0, n) + (a.Length > n ? a.Substring(n) : "");
            }, (a, b) => a + b);
        }
    }

    public static class DOTweenModuleSprite
    {
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this SpriteRenderer target, float endValue, float duration)
        { return ShortcutExtensions.Fade(target, endValue, duration, () => target.color, c => target.color = c); }
    }
}
