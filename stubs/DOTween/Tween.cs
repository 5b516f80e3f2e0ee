// Stand-in for DOTween: Tween/Tweener, their settings (SetEase, SetDelay, SetTarget, OnComplete) and the manager that
// advances every tween once a frame from EngineHost.AfterUpdate, in scaled time unless the tween ignores
// the time scale. The start value is read when the delay is over; a zero-length tween lands at once (its
// OnComplete runs on the next frame). A tween whose target was destroyed, or whose getter/setter throws,
// is killed silently; an exception in a callback is logged. EngineHost.Resetting clears all tweens.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);

    public abstract class Tween
    {
        internal float duration, delay, elapsed, waited;
        internal Ease ease = Ease.OutQuad;                 // DOTween's default ease
        internal bool ignoreTimeScale, started, done;
        internal UnityEngine.Object target;               // killed when this is destroyed
        internal Action startup;                          // reads the start value
        internal Action<float> apply;                     // applies the eased position 0..1
        internal TweenCallback onStep, onComplete;

        internal void Advance(float dt)
        {
            if (!ReferenceEquals(target, null) && target == null) { done = true; return; }
            if (!started)
            {
                waited += dt;
                if (waited < delay) return;
                dt = waited - delay;
                started = true;
                if (!Safe(startup, 0f)) return;
            }
            elapsed += dt;
            float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
            if (!Safe(apply, EaseManager.Evaluate(ease, t)) || t < 1f) return;
            done = true;
            Call(onStep);
            Call(onComplete);
        }

        /// <summary>Zero-length tweens apply their end value as soon as they are made.</summary>
        internal void Land()
        {
            started = true;
            if (Safe(startup, 0f)) Safe(apply, 1f);
        }

        bool Safe(Delegate d, float v)
        {
            if (d == null) return true;
            try
            {
                if (d is Action a) a(); else ((Action<float>)d)(v);
                return true;
            }
            catch (Exception) { done = true; return false; }
        }

        static void Call(TweenCallback c)
        {
            if (c == null) return;
            try { c(); }
            catch (Exception e) { EngineHost.LogException(e, "tween callback"); }
        }
    }

    public class Tweener : Tween
    {
        internal Tweener() { }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T SetTarget<T>(this T t, UnityEngine.Object target) where T : Tween { t.target = target; return t; }
    }

    static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static TweenManager()
        {
            EngineHost.AfterUpdate += Update;
            EngineHost.Resetting += tweens.Clear;
        }

        internal static Tweener Add(float duration, UnityEngine.Object target, Action startup, Action<float> apply)
        {
            Tweener t = new Tweener { duration = duration, target = target, startup = startup, apply = apply };
            tweens.Add(t);
            if (duration <= 0f) t.Land();
            return t;
        }

        internal static Tween AddCall(float delay, TweenCallback callback, bool ignoreTimeScale)
        {
            Tween t = Add(delay, null, null, null);
            t.onStep = callback;
            t.ignoreTimeScale = ignoreTimeScale;
            return t;
        }

        /// <summary>Kills the tweens of that target without completing them; returns how many.</summary>
        internal static int Kill(UnityEngine.Object target)
        {
            int killed = 0;
            foreach (Tween t in tweens)
                if (!t.done && ReferenceEquals(t.target, target)) { t.done = true; killed++; }
            return killed;
        }

        static void Update()
        {
            float dt = Time.deltaTime, unscaled = Time.unscaledDeltaTime;
            foreach (Tween t in tweens.ToArray())          // tweens made by callbacks start next frame
                if (!t.done) t.Advance(t.ignoreTimeScale ? unscaled : dt);
            tweens.RemoveAll(t => t.done);
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}
