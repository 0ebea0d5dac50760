// Stand-in for DOTween's DOTween, DOVirtual and DOTweenComponent: tweens run each frame from a hidden "[DOTween]" object.
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;
using DG.Tweening.Plugins;

namespace DG.Tweening.Core
{
    public class DOTweenComponent : MonoBehaviour
    {
        void Update() { DOTween.Update(); }
    }
}

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent runner;

        internal static T Add<T>(T t) where T : Tween
        {
            if (runner == null)
            {
                tweens.Clear();
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(t);
            return t;
        }

        /// <summary>
        /// Each tween steps by Unity's scaled or unscaled frame time alone. This stub has no
        /// DOTween.timeScale, the global factor that in DOTween multiplies every tween's time.
        /// </summary>
        internal static void Update()
        {
            foreach (Tween t in tweens.ToArray())
                if (!t.Step(t.isUnscaled ? Time.unscaledDeltaTime : Time.deltaTime)) tweens.Remove(t);
        }

        internal static Tweener Make<T>(DOGetter<T> getter, DOSetter<T> setter, Func<T, T> endOf, Func<T, T, float, T> lerp,
            float duration, UnityEngine.Object target = null)
        {
            Tweener tw = new Tweener { duration = duration, target = target, hasTarget = target != null };
            T a = default(T), b = default(T);
            tw.startup = () => { a = getter(); b = endOf(a); };
            tw.apply = k => setter(lerp(a, b, k));
            return Add(tw);
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Make(getter, setter, s => endValue, ValuePlugins.Int, duration);
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Make(getter, setter, s => endValue, ValuePlugins.Float, duration);
        }

        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            return Make(() => getter().a, a => { Color c = getter(); c.a = a; setter(c); }, s => endValue, ValuePlugins.Float, duration);
        }

        // Random offsets of the given strength (fading out if asked), each turned about 180 +/- randomness degrees
        // from the last, vibrato per second; ends at the start value.
        public static Tweener Shake(DOGetter<Vector3> getter, DOSetter<Vector3> setter, float duration, float strength = 3f,
            int vibrato = 10, float randomness = 90f, bool ignoreZAxis = true, bool fadeOut = true)
        {
            Tweener tw = new Tweener { duration = duration, easeType = Ease.Linear };
            Vector3 start = Vector3.zero;
            Vector3[] pts = null;
            tw.startup = () =>
            {
                start = getter();
                int n = Math.Max(2, (int)(vibrato * duration));
                pts = new Vector3[n + 1];
                float angle = UnityEngine.Random.Range(0f, 360f);
                for (int i = 1; i < n; i++)
                {
                    float s = fadeOut ? strength * (n - i) / n : strength;
                    angle += 180f + UnityEngine.Random.Range(-randomness, randomness);
                    float r = angle * Mathf.Deg2Rad;
                    float z = ignoreZAxis ? 0f : UnityEngine.Random.Range(-1f, 1f);
                    float xy = (float)Math.Sqrt(1f - z * z);
                    pts[i] = new Vector3((float)Math.Cos(r) * xy * s, (float)Math.Sin(r) * xy * s, z * s);
                }
            };
            tw.apply = k =>
            {
                int n = pts.Length - 1;
                float p = k * n;
                int i = Math.Min((int)p, n - 1);
                setter(start + ValuePlugins.Vector3(pts[i], pts[i + 1], p - i));
            };
            return Add(tw);
        }
    }

    public static class DOVirtual
    {
        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
        {
            float val = from;
            return DOTween.To(() => val, x => { val = x; onVirtualUpdate(val); }, to, duration);
        }

        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return DOTween.Add(new Tweener { duration = delay, easeType = Ease.Linear, isUnscaled = ignoreTimeScale, onComplete = callback });
        }
    }
}
