using System;
using System.Collections;

/// <summary>
/// 异步UI任务: work spread over the following frames of the UI thread (UIThreadEventMgr's host).
/// </summary>
public static class AsynUITask
{
    /// <summary>
    /// Runs the actions in order, one a frame; a null entry is skipped. An action that throws is
    /// logged and handed to onError, and the rest still run.
    /// </summary>
    public static void Run(Action[] acts, Action<Exception> onError)
    {
        int index = 0;
        RunLoop(() =>
        {
            Action act = acts[index++];
            if (act != null)
            {
                try
                {
                    act();
                }
                catch (Exception e)
                {
                    GameDebug.LogException(e);
                    if (onError != null)
                    {
                        onError(e);
                    }
                }
            }
            return index >= acts.Length;
        }, onError, null);
    }

    /// <summary>
    /// Calls step once a frame, from the next frame on, until it returns true; then onFinished. A
    /// step that throws is logged, handed to onError and ends the loop.
    /// </summary>
    public static void RunLoop(Func<bool> step, Action<Exception> onError, Action onFinished)
    {
        UIThreadEventMgr.StartCoroutine(Loop(step, onError, onFinished));
    }

    private static IEnumerator Loop(Func<bool> step, Action<Exception> onError, Action onFinished)
    {
        bool done = false;
        while (!done)
        {
            yield return null;
            try
            {
                done = step();
            }
            catch (Exception e)
            {
                GameDebug.LogException(e);
                if (onError != null)
                {
                    onError(e);
                }
                done = true;
            }
        }
        if (onFinished != null)
        {
            onFinished();
        }
    }
}

public static class ActionSafeRunExtension
{
    /// <summary>
    /// Runs the action; what it throws is logged, not passed on.
    /// </summary>
    public static void SafeRun(this Action act)
    {
        try
        {
            if (act != null)
            {
                act();
            }
        }
        catch (Exception e)
        {
            GameDebug.LogException(e);
        }
    }
}
