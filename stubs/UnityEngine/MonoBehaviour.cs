// Stand-in for the Unity engine: MonoBehaviour (magic methods found by name, private included; coroutines),
// Coroutine, YieldInstruction, WaitForSeconds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool isOn, started;

        internal override void UpdateState(bool objectActive)
        {
            if (objectActive && !awoken)
            {
                awoken = true;
                Call("Awake");
                if (destroyed || owner.destroyed) return;
            }
            bool want = awoken && objectActive && enabledRaw && !destroyed;
            if (!objectActive) StopAllCoroutines();
            if (want == isOn) return;
            isOn = want;
            Call(want ? "OnEnable" : "OnDisable");
        }

        internal override void BeforeDestroy()
        {
            if (isOn) { isOn = false; Call("OnDisable"); }
            StopAllCoroutines();
            if (awoken) Call("OnDestroy");
        }

        // ---- magic methods ----
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            MethodInfo m;
            if (methods.TryGetValue((type, name, parameters), out m)) return m;
            for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && !mi.IsGenericMethod && mi.GetParameters().Length == parameters) { m = mi; break; }
            return methods[(type, name, parameters)] = m;
        }

        /// <summary>Calls a magic method if the script has it; an exception is logged, as Unity does.</summary>
        internal void Call(string name, object arg = null)
        {
            MethodInfo m = FindMethod(GetType(), name, arg == null ? 0 : 1);
            if (m == null) return;
            try
            {
                object result = m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arg == null ? null : new[] { arg }, null);
                if (result is IEnumerator && !destroyed) StartCoroutine((IEnumerator)result);
            }
            catch (Exception e) { EngineHost.LogException(e, GetType().Name + "." + name); }
        }

        // ---- coroutines ----
        /// <summary>Runs the first step now (its exception goes to the caller); later steps once a frame.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            EngineHost.coroutines.Add(c);
            c.Step(true);
            return c;
        }

        /// <summary>
        /// Only this IEnumerator overload exists; Unity also has overloads that stop a coroutine by
        /// its Coroutine handle or by its method name.
        /// </summary>
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in EngineHost.coroutines.ToArray()) if (c.owner == this && c.routine == routine) c.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in EngineHost.coroutines.ToArray()) if (c.owner == this) c.Stop();
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        internal int lastFrame = -1;
        object waitFor;        // what the routine yielded last
        float resumeAt;        // for WaitForSeconds, in scaled time
        Coroutine waiter;      // a parent waiting for this one

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        internal void Stop() { done = true; EngineHost.coroutines.Remove(this); }

        internal bool Ready
        {
            get
            {
                if (done || lastFrame == Time.frameCount) return false;
                if (waitFor is WaitForSeconds) return Time.time >= resumeAt;
                if (waitFor is Coroutine) return ((Coroutine)waitFor).done;
                if (waitFor is AsyncOperation) return ((AsyncOperation)waitFor).isDone;
                if (waitFor is WWW) return ((WWW)waitFor).isDone;
                return true;
            }
        }

        /// <summary>Runs the routine to its next yield. The first step throws to its caller; later ones log.</summary>
        internal void Step(bool first)
        {
            lastFrame = Time.frameCount;
            try
            {
                if (!routine.MoveNext()) { Finish(); return; }
                waitFor = routine.Current;
                if (waitFor is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)waitFor).seconds;
                if (waitFor is IEnumerator) waitFor = owner.StartCoroutine((IEnumerator)waitFor);
                if (waitFor is Coroutine && !((Coroutine)waitFor).done) ((Coroutine)waitFor).waiter = this;
            }
            catch (Exception e)
            {
                Stop();
                if (first) throw;
                EngineHost.LogException(e, "coroutine of " + owner.GetType().Name);
            }
        }

        void Finish()
        {
            Stop();
            // A parent waiting for this one goes on at once, as in Unity.
            if (waiter != null && !waiter.done && waiter.owner && waiter.lastFrame != Time.frameCount) waiter.Step(false);
        }
    }
}
