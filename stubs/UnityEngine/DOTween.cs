// Stands in for DOTween (DG.Tweening), the tween library: DOLocalMoveY, OnComplete, DOVirtual.DelayedCall,
// IsTweening. Tweens are linear and step once per frame, after the coroutines, by Time.deltaTime.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal float elapsed;
        internal bool active = true;
        internal TweenCallback onComplete;
        internal Action<float> apply;
    }

    public abstract class Tweener : Tween
    {
    }

    internal sealed class LinearTweener : Tweener
    {
        public LinearTweener(object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored; in DOTween, true rounds the moving value to whole numbers.
        /// </summary>
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            bool begun = false;
            float from = 0f;
            var tween = new LinearTweener(target, duration, t =>
            {
                if (!begun)
                {
                    from = target.localPosition.y;
                    begun = true;
                }
                Vector3 p = target.localPosition;
                p.y = from + (endValue - from) * t;
                target.localPosition = p;
            });
            DOTween.tweens.Add(tween);
            return tween;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class DOVirtual
    {
        /// <summary>
        /// ignoreTimeScale is ignored here; DOTween uses it to time the delay in unscaled time.
        /// </summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            var tween = new LinearTweener(null, delay, null) { onComplete = callback };
            DOTween.tweens.Add(tween);
            return tween;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        /// <summary>
        /// alsoCheckIfIsPlaying is ignored; in DOTween, true counts only tweens that are playing,
        /// not paused ones.
        /// </summary>
        public static bool IsTweening(object target, bool alsoCheckIfIsPlaying = false)
        {
            return tweens.Exists(t => t.active && target != null && ReferenceEquals(t.target, target));
        }

        internal static void Step(float deltaTime)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active)
                    continue;
                if (t.target is UnityEngine.Object o && o == null)
                {
                    t.active = false;
                    continue;
                }
                t.elapsed += deltaTime;
                float f = t.duration <= 0f || t.elapsed + 1e-5f >= t.duration ? 1f : t.elapsed / t.duration;
                try
                {
                    t.apply?.Invoke(f);
                    if (f >= 1f)
                    {
                        t.active = false;
                        t.onComplete?.Invoke();
                    }
                }
                catch (Exception e)
                {
                    t.active = false;
                    PlayerLoop.Report("Tween", e);
                }
            }
            tweens.RemoveAll(t => !t.active);
        }
    }
}
