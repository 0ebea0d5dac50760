// Stand-in for DOTween's Tween/Tweener, callbacks, Ease, RotateMode and SetEase/SetDelay/OnComplete: tweens in safe mode.
using System;
using UnityEngine;
using DG.Tweening.Core.Easing;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);

    /// <summary>
    /// Only these eases exist here, so from OutQuart on their numbers differ from DOTween's Ease,
    /// which also has InOutQuad, the cubics and more in between.
    /// </summary>
    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, OutQuart, OutQuint, InBack, OutBack, OutElastic }

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public abstract class Tween
    {
        internal float delay, duration, elapsed;
        internal Ease easeType = Ease.OutQuad;
        internal bool isUnscaled, started, active = true, hasTarget;
        internal UnityEngine.Object target;
        internal TweenCallback onComplete;
        internal Action startup;
        internal Action<float> apply;

        // Advances the tween by dt; false once it is over (completed, or killed by safe mode).
        internal bool Step(float dt)
        {
            if (!active) return false;
            if (hasTarget && target == null) return active = false;
            elapsed += dt;
            if (elapsed < delay) return true;
            float t = duration <= 0f ? 1f : (elapsed - delay) / duration;
            // Progress above 0.9999 also counts as the end in this stub, where DOTween completes a
            // tween once its elapsed time reaches its duration.
            if (t > 0.9999f) t = 1f;
            try
            {
                if (!started) { started = true; if (startup != null) startup(); }
                if (apply != null) apply(EaseManager.Evaluate(easeType, t));
            }
            catch (Exception) { return active = false; }
            if (t < 1f) return true;
            active = false;
            if (onComplete != null)
            {
                try { onComplete(); }
                catch (Exception e) { Debug.LogWarning("DOTween: an error inside a tween callback was silently taken care of > " + e.GetType().Name + ": " + e.Message); }
            }
            return false;
        }
    }

    public class Tweener : Tween { }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.easeType = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }
}
