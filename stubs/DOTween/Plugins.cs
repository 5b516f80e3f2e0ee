// Stand-in for DOTween: DG.Tweening.Plugins, here only the path of waypoints a Shake runs through.
using UnityEngine;

namespace DG.Tweening.Plugins
{
    public static class Vector3ArrayPlugin
    {
        /// <summary>vibrato*duration offsets, each roughly opposite the last, fading out to zero.</summary>
        internal static Vector3[] ShakePoints(float duration, float strength, int vibrato, float randomness, bool ignoreZAxis)
        {
            System.Random rnd = new System.Random(vibrato);   // repeatable, and leaves the game's Random alone
            int n = Mathf.Max(2, (int)(vibrato * duration));
            Vector3[] points = new Vector3[n];
            float angle = (float)rnd.NextDouble() * 360f;
            for (int i = 0; i < n - 1; i++)
            {
                float s = strength * (1f - (float)i / n);
                angle = angle - 180f + ((float)rnd.NextDouble() * 2f - 1f) * randomness;
                float a = angle * Mathf.Deg2Rad;
                points[i] = new Vector3(Mathf.Sin(a) * s, Mathf.Cos(a) * s, ignoreZAxis ? 0f : ((float)rnd.NextDouble() * 2f - 1f) * s);
            }
            points[n - 1] = Vector3.zero;
            return points;
        }

        /// <summary>The offset at t (0..1) along the path, starting from zero, segments of equal length.</summary>
        internal static Vector3 Evaluate(Vector3[] points, float t)
        {
            float f = Mathf.Clamp01(t) * points.Length;
            int i = Mathf.Min((int)f, points.Length - 1);
            Vector3 from = i == 0 ? Vector3.zero : points[i - 1];
            return from + (points[i] - from) * Mathf.Clamp01(f - i);
        }
    }
}
