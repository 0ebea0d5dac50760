// Stand-in for DOTween's EaseManager: the standard (Penner) curves of the Ease values the game uses.
using System;

namespace DG.Tweening.Core.Easing
{
    public static class EaseManager
    {
        const float Overshoot = 1.70158f, HalfPi = (float)(Math.PI / 2), TwoPi = (float)(Math.PI * 2);

        /// <summary>
        /// Unlike DOTween's Evaluate, which also takes duration, overshoot and period, t here is
        /// already 0..1 and overshoot and period are fixed.
        /// </summary>
        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * HalfPi);
                case Ease.OutSine: return (float)Math.Sin(t * HalfPi);
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.InQuad: return t * t;
                case Ease.OutQuart: t -= 1f; return 1f - t * t * t * t;
                case Ease.OutQuint: t -= 1f; return t * t * t * t * t + 1f;
                case Ease.InBack: return t * t * ((Overshoot + 1f) * t - Overshoot);
                case Ease.OutBack: t -= 1f; return t * t * ((Overshoot + 1f) * t + Overshoot) + 1f;
                case Ease.OutElastic:
                    if (t <= 0f) return 0f;
                    if (t >= 1f) return 1f;
                    const float period = 0.3f;
                    float s0 = period / TwoPi * (float)Math.Asin(1f / Overshoot);
                    return (float)(Overshoot * Math.Pow(2, -10 * t) * Math.Sin((t - s0) * TwoPi / period) + 1);
                default: return -t * (t - 2f); // OutQuad, DOTween's default ease
            }
        }
    }
}
