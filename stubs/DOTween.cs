// Working replacement for the tween library's extension methods the scripts call: each tweens its
// target over the given time on the engine's frames. Punches end where they started; DOKill(true)
// completes first; a tween on a destroyed target stops. Written from the callers.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    /// <summary>
    /// Unlike DOTween's Tween, this class exposes nothing, so callers cannot chain an ease, a loop
    /// count or a completion callback on it.
    /// </summary>
    public class Tween
    {
        internal Object target;
        internal float duration, elapsed;
        internal Action<float> apply;
        internal bool killed;
    }

    public static class ShortcutExtensions
    {
        static readonly List<Tween> running = new List<Tween>();

        static Tween Start(Object target, float duration, Action<float> apply)
        {
            Tween t = new Tween { target = target, duration = duration, apply = apply };
            running.Add(t);
            Engine.AddTicker(() =>
            {
                if (t.killed || !t.target) { running.Remove(t); return false; }
                t.elapsed += Time.deltaTime;
                float k = t.duration <= 0 ? 1 : Math.Min(1, t.elapsed / t.duration);
                t.apply(k);
                if (k < 1) return true;
                running.Remove(t);
                return false;
            });
            return t;
        }

        static float Ease(float k) { return 1 - (1 - k) * (1 - k); }
        static float Lerp(float a, float b, float k) { return a + (b - a) * Ease(k); }

        public static Tween DOMoveX(this Transform t, float endValue, float duration)
        {
            float from = t.position.x;
            return Start(t, duration, k => { Vector3 p = t.position; p.x = Lerp(from, endValue, k); t.position = p; });
        }

        public static Tween DOMoveY(this Transform t, float endValue, float duration)
        {
            float from = t.position.y;
            return Start(t, duration, k => { Vector3 p = t.position; p.y = Lerp(from, endValue, k); t.position = p; });
        }

        public static Tween DOMove(this Transform t, Vector3 endValue, float duration)
        {
            Vector3 from = t.position;
            return Start(t, duration, k => t.position = Vector3.Lerp(from, endValue, Ease(k)));
        }

        public static Tween DOScale(this Transform t, Vector3 endValue, float duration)
        {
            Vector3 from = t.localScale;
            return Start(t, duration, k => t.localScale = Vector3.Lerp(from, endValue, Ease(k)));
        }

        public static Tween DORotate(this Transform t, Vector3 endValue, float duration)
        {
            Vector3 from = t.eulerAngles;
            // The Euler angles are interpolated component by component. A turn from 350 to 10
            // degrees therefore goes the long way through 180. DOTween's default rotate mode would
            // take the shortest path instead.
            return Start(t, duration, k => t.eulerAngles = Vector3.Lerp(from, endValue, Ease(k)));
        }

        static float Punch(float k, int vibrato, float elasticity)
        {
            return (float)Math.Sin(k * Math.PI * Math.Max(1, vibrato)) * (1 - k) * Math.Max(0.1f, elasticity);
        }

        public static Tween DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            Vector3 from = t.localScale;
            return Start(t, duration, k => t.localScale = k >= 1 ? from : from + punch * Punch(k, vibrato, elasticity));
        }

        public static Tween DOPunchRotation(this Transform t, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            Vector3 from = t.eulerAngles;
            return Start(t, duration, k => t.eulerAngles = k >= 1 ? from : from + punch * Punch(k, vibrato, elasticity));
        }

        public static Tween DOFade(this SpriteRenderer r, float endValue, float duration)
        {
            float from = r.color.a;
            return Start(r, duration, k => { Color c = r.color; c.a = Lerp(from, endValue, k); r.color = c; });
        }

        public static Tween DOFade(this UnityEngine.UI.Image r, float endValue, float duration)
        {
            float from = r.color.a;
            return Start(r, duration, k => { Color c = r.color; c.a = Lerp(from, endValue, k); r.color = c; });
        }

        public static int DOKill(this Component target, bool complete)
        {
            int count = 0;
            foreach (Tween t in running.ToArray())
            {
                if ((object)t.target != target) continue;
                if (complete) t.apply(1);
                t.killed = true;
                running.Remove(t);
                count++;
            }
            return count;
        }
    }
}
