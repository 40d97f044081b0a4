/*
 * Holds an Action in a reference type so handlers can be added, removed and run through one shared
 * object; + on a null wrapper creates a new wrapper.
 */
using UnityEngine;
using System;

public sealed class ActionWrapper
{
    Action act;
    public ActionWrapper(Action a) { act = a; }

    public static explicit operator Action(ActionWrapper w)
    {
        return w.act;
    }

    public static implicit operator ActionWrapper(Action a)
    {
        return new ActionWrapper(a);
    }

    public static ActionWrapper operator +(ActionWrapper w, Action a)
    {
        if (w == null)
            return new ActionWrapper(a);
        w.act += a;
        return w;
    }

    public static ActionWrapper operator -(ActionWrapper w, Action a)
    {
        if (w != null && w.act != null)
            w.act -= a;
        return w;
    }

    public void Do()
    {
        act.DoOnceNull();
    }

    /// <summary>
    /// Runs act and then clears it, while Do runs act and keeps it, so only this method fires at
    /// most once.
    /// </summary>
    public void DoOnceNull()
    {
        act = act.DoOnceNull();
    }

    /// <summary>
    /// Anything still held is dropped, not run, when the wrapper is collected.
    /// </summary>
    ~ActionWrapper()
    {
        act = null;
    }
}
