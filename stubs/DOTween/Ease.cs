// Stand-in for DOTween: the Ease enum (the eases the game uses) and their curves, as DOTween's EaseManager
// computes them (overshoot 1.70158; OutElastic with amplitude 1.70158 and period 0.3).
using System;

namespace DG.Tweening
{
    public enum Ease { Linear, InSine, OutSine, InQuad, OutQuad, OutQuart, OutQuint, InBack, OutBack, OutElastic }

    static class EaseManager
    {
        const float Overshoot = 1.70158f, Period = 0.3f;
        const float HalfPi = (float)(Math.PI / 2), TwoPi = (float)(Math.PI * 2);

        /// <summary>The eased position for t in 0..1 (may leave 0..1 for Back and Elastic).</summary>
        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * HalfPi);
                case Ease.OutSine: return (float)Math.Sin(t * HalfPi);
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return -t * (t - 2f);
                case Ease.OutQuart: t -= 1f; return 1f - t * t * t * t;
                case Ease.OutQuint: t -= 1f; return t * t * t * t * t + 1f;
                case Ease.InBack: return t * t * ((Overshoot + 1f) * t - Overshoot);
                case Ease.OutBack: t -= 1f; return t * t * ((Overshoot + 1f) * t + Overshoot) + 1f;
                case Ease.OutElastic:
                    if (t <= 0f) return 0f;
                    if (t >= 1f) return 1f;
                    float s = Period / TwoPi * (float)Math.Asin(1f / Overshoot);
                    return Overshoot * (float)Math.Pow(2, -10 * t) * (float)Math.Sin((t - s) * TwoPi / Period) + 1f;
                default: return t;
            }
        }
    }
}
