using System;
using System.Collections.Generic;

/// <summary>
/// 计时器: runs handlers after a delay, once or in a loop, counted in milliseconds of currentTime
/// (DoOnce, DoLoop) or in frames (DoFrameOnce, DoFrameLoop). Nothing runs until AdvanceTime is
/// called, once a frame (Engine.Update through TimerManager.timerList).
/// </summary>
public abstract class TimerBaseManager<T> : PureSingleton<T> where T : TimerBaseManager<T>, new()
{
    class TimerHandler
    {
        public bool useFrame;
        public bool repeat;
        public int delay;
        public long exeTime;
        public Delegate method;
        public Action call;
        public bool removed;
    }

    private List<TimerHandler> handlers = new List<TimerHandler>();
    private long currFrame;

    /// <summary>
    /// 当前时间(毫秒)
    /// </summary>
    public abstract long currentTime { get; }

    /// <summary>
    /// Runs every handler whose time or frame has come; handlers added meanwhile wait for the next
    /// call, and one removed meanwhile does not run.
    /// </summary>
    public void AdvanceTime()
    {
        currFrame++;
        long now = currentTime;
        foreach (TimerHandler handler in handlers.ToArray())
        {
            if (handler.removed)
            {
                continue;
            }
            long t = handler.useFrame ? currFrame : now;
            if (t < handler.exeTime)
            {
                continue;
            }
            if (handler.repeat)
            {
                handler.exeTime = t + handler.delay;
            }
            else
            {
                Remove(handler);
            }
            handler.call();
        }
    }

    /// <summary>
    /// coverBefore: a handler already waiting with the same method is replaced instead of a second
    /// one being added. A Handler takes no arguments, so args are not passed on.
    /// </summary>
    public void DoOnce(int delay, Handler method, bool coverBefore = true, params object[] args)
    {
        Add(false, false, delay, method, () => method(), coverBefore);
    }

    public void DoOnce<T1, T2, T3>(int delay, Handler<T1, T2, T3> method, bool coverBefore, T1 arg1, T2 arg2, T3 arg3)
    {
        Add(false, false, delay, method, () => method(arg1, arg2, arg3), coverBefore);
    }

    public void DoLoop(int delay, Handler method, bool coverBefore = true, params object[] args)
    {
        Add(false, true, delay, method, () => method(), coverBefore);
    }

    public void DoFrameOnce(int delay, Handler method, bool coverBefore = true, params object[] args)
    {
        Add(true, false, delay, method, () => method(), coverBefore);
    }

    public void DoFrameOnce<T1>(int delay, Handler<T1> method, bool coverBefore, T1 arg1)
    {
        Add(true, false, delay, method, () => method(arg1), coverBefore);
    }

    public void DoFrameLoop(int delay, Handler method, bool coverBefore = true, params object[] args)
    {
        Add(true, true, delay, method, () => method(), coverBefore);
    }

    public void RemoveHandler(Handler method)
    {
        RemoveMethod(method);
    }

    public void RemoveHandler<T1, T2, T3>(Handler<T1, T2, T3> method)
    {
        RemoveMethod(method);
    }

    public void RemoveAllHandler()
    {
        handlers.ForEach(handler => handler.removed = true);
        handlers.Clear();
    }

    private void Add(bool useFrame, bool repeat, int delay, Delegate method, Action call, bool coverBefore)
    {
        if (method == null)
        {
            return;
        }
        TimerHandler handler = coverBefore ? handlers.Find(h => h.method.Equals(method)) : null;
        if (handler == null)
        {
            handler = new TimerHandler();
            handlers.Add(handler);
        }
        handler.useFrame = useFrame;
        handler.repeat = repeat;
        handler.delay = delay;
        handler.exeTime = (useFrame ? currFrame : currentTime) + delay;
        handler.method = method;
        handler.call = call;
    }

    private void RemoveMethod(Delegate method)
    {
        if (method == null)
        {
            return;
        }
        handlers.FindAll(h => h.method.Equals(method)).ForEach(Remove);
    }

    private void Remove(TimerHandler handler)
    {
        handler.removed = true;
        handlers.Remove(handler);
    }
}
