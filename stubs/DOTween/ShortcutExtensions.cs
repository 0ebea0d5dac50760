// Stand-in for DOTween's Transform shortcuts (DOScale, DOScaleX/Y, DOMoveX, DOLocalMoveY, DORotate, DOLocalRotate).
using System;
using UnityEngine;
using DG.Tweening.Core;
using DG.Tweening.Plugins;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static Tweener V3(Transform t, DOGetter<Vector3> get, DOSetter<Vector3> set, Func<Vector3, Vector3> endOf, float duration)
        {
            return DOTween.Make(get, set, endOf, ValuePlugins.Vector3, duration, t);
        }

        static Tweener F(Transform t, DOGetter<float> get, DOSetter<float> set, float endValue, float duration)
        {
            return DOTween.Make(get, set, s => endValue, ValuePlugins.Float, duration, t);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return V3(target, () => target.localScale, v => target.localScale = v, s => endValue, duration);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return F(target, () => target.localScale.x, x => { Vector3 v = target.localScale; v.x = x; target.localScale = v; }, endValue, duration);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return F(target, () => target.localScale.y, y => { Vector3 v = target.localScale; v.y = y; target.localScale = v; }, endValue, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return F(target, () => target.position.x, x => { Vector3 v = target.position; v.x = Snap(x, snapping); target.position = v; }, endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return F(target, () => target.localPosition.y, y => { Vector3 v = target.localPosition; v.y = Snap(y, snapping); target.localPosition = v; }, endValue, duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            if (mode == RotateMode.LocalAxisAdd)
                return V3(target, () => target.localEulerAngles, v => target.localEulerAngles = v, s => s + endValue, duration);
            return V3(target, () => target.eulerAngles, v => target.eulerAngles = v, s => End(s, endValue, mode), duration);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return V3(target, () => target.localEulerAngles, v => target.localEulerAngles = v, s => End(s, endValue, mode), duration);
        }

        /// <summary>
        /// WorldAxisAdd and LocalAxisAdd only add the vector to the Euler angles here, while
        /// DOTween rotates the transform by it around the world or the local axes.
        /// </summary>
        static Vector3 End(Vector3 s, Vector3 e, RotateMode mode)
        {
            if (mode == RotateMode.FastBeyond360) return e;
            if (mode != RotateMode.Fast) return s + e;
            return new Vector3(s.x + Mathf.DeltaAngle(s.x, e.x), s.y + Mathf.DeltaAngle(s.y, e.y), s.z + Mathf.DeltaAngle(s.z, e.z));
        }

        static float Snap(float v, bool snapping) { return snapping ? (float)Math.Round(v) : v; }
    }
}
