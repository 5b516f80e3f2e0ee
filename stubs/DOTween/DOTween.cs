// Stand-in for DOTween: DOTween.To (int), ToAlpha, Shake; DOVirtual.DelayedCall and
// DOVirtual.Float; RotateMode.
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using UnityEngine;

namespace DG.Tweening
{
    public enum RotateMode { Fast, LocalAxisAdd }

    public static class DOTween
    {
        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int start = 0;
            return TweenManager.Add(duration, null, () => start = getter(),
                e => setter((int)System.Math.Round(start + (endValue - start) * e)));
        }

        /// <summary>Tweens only the alpha of a color; the other channels are read each time.</summary>
        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            float start = 0f;
            return TweenManager.Add(duration, null, () => start = getter().a,
                e => { Color c = getter(); c.a = start + (endValue - start) * e; setter(c); });
        }

        /// <summary>Shakes a position around its value at the start (after the delay) and puts it back at the end.</summary>
        public static Tweener Shake(DOGetter<Vector3> getter, DOSetter<Vector3> setter, float duration, float strength = 3f,
            int vibrato = 10, float randomness = 90f, bool ignoreZAxis = true)
        {
            Vector3 start = Vector3.zero;
            Vector3[] points = Vector3ArrayPlugin.ShakePoints(duration, strength, vibrato, randomness, ignoreZAxis);
            return TweenManager.Add(duration, null, () => start = getter(),
                e => setter(start + Vector3ArrayPlugin.Evaluate(points, e))).SetEase(Ease.Linear);
        }
    }

    public static class DOVirtual
    {
        /// <summary>Calls back after `delay` seconds, unscaled unless ignoreTimeScale is false.</summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return TweenManager.AddCall(delay, callback, ignoreTimeScale);
        }

        /// <summary>Tweens a float from `from` to `to`, passing each new value to onVirtualUpdate.</summary>
        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
        {
            return TweenManager.Add(duration, null, null, e => onVirtualUpdate(from + (to - from) * e));
        }
    }
}
