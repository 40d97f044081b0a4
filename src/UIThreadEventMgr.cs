using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// UI线程事件: UI objects may only be touched on the UI thread. SignalUIThread runs an action at once
/// when called there, and otherwise queues it for the next frame of the host behaviour given to
/// InitInUIThread.
/// </summary>
public static class UIThreadEventMgr
{
    private static Func<MonoBehaviour> host;
    private static int uiThreadId = -1;
    private static Queue<Action> signals = new Queue<Action>();

    /// <summary>
    /// Called on the UI thread: marks it as such and runs the queue on the host each frame.
    /// </summary>
    public static void InitInUIThread(Func<MonoBehaviour> getHost)
    {
        host = getHost;
        uiThreadId = Thread.CurrentThread.ManagedThreadId;
        getHost().StartCoroutine(RunSignals());
    }

    /// <summary>
    /// Before InitInUIThread no other thread is known, so the action runs at once.
    /// </summary>
    public static void SignalUIThread(Action act)
    {
        if (uiThreadId == -1 || uiThreadId == Thread.CurrentThread.ManagedThreadId)
        {
            act();
            return;
        }
        lock (signals)
        {
            signals.Enqueue(act);
        }
    }

    /// <summary>
    /// Runs a coroutine on the host behaviour.
    /// </summary>
    public static Coroutine StartCoroutine(IEnumerator routine)
    {
        return host().StartCoroutine(routine);
    }

    private static IEnumerator RunSignals()
    {
        while (true)
        {
            Action[] acts;
            lock (signals)
            {
                acts = signals.ToArray();
                signals.Clear();
            }
            foreach (Action act in acts)
            {
                act.SafeRun();
            }
            yield return null;
        }
    }
}
