// Stand-in for NGUI: EventDelegate, a callback kept in a list (a button's onClick, a tweener's onFinished): a
// method of a script called by name, with the one argument the inspector gave it, if any.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public class EventDelegate
{
    MonoBehaviour mTarget;
    string mMethodName;
    bool mHasArgument;
    UnityEngine.Object mArgument;

    /// <summary>Calls target's parameterless method of that name (public or not), as NGUI's inspector wiring does.</summary>
    public EventDelegate(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; }

    /// <summary>Calls target's one-parameter method of that name with the argument set in the inspector.</summary>
    public EventDelegate(MonoBehaviour target, string methodName, UnityEngine.Object argument) : this(target, methodName)
    {
        mHasArgument = true;
        mArgument = argument;
    }

    EventDelegate() { }   // lets Instantiate copy it, pointing the target at the copy's script

    /// <summary>Runs the callback; a destroyed target is skipped. Returns whether something was called.</summary>
    public bool Execute()
    {
        if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
        Type[] types = mHasArgument ? new Type[] { mArgument.GetType() } : Type.EmptyTypes;
        MethodInfo m = mTarget.GetType().GetMethod(mMethodName,
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);
        if (m == null) { Debug.LogError("EventDelegate: no method " + mMethodName + " on " + mTarget.GetType().Name); return false; }
        try { m.Invoke(mTarget, mHasArgument ? new object[] { mArgument } : null); }
        catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        return true;
    }

    /// <summary>Runs every callback of the list (a copy, so callbacks may change the list).</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray())
            if (del != null) del.Execute();
    }
}
