// Stand-in for UnityEngine's coroutines: Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame, AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
        internal virtual bool Ready(bool endOfFrame) { return !endOfFrame; }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        readonly float until;
        /// <summary>
        /// The deadline is fixed when the object is built, so a reused instance no longer waits;
        /// Unity times each wait from the moment it is yielded.
        /// </summary>
        public WaitForSeconds(float seconds) { until = Time.time + seconds; }
        internal override bool Ready(bool endOfFrame) { return !endOfFrame && Time.time >= until; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
        internal override bool Ready(bool endOfFrame) { return endOfFrame; }
    }

    public abstract class CustomYieldInstruction : YieldInstruction, IEnumerator
    {
        public abstract bool keepWaiting { get; }
        internal override bool Ready(bool endOfFrame) { return !endOfFrame && !keepWaiting; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal Action work;
        bool allow = true;
        public bool isDone { get; internal set; }
        /// <summary>
        /// Jumps from 0 straight to 1 once the work runs; Unity's progress climbs during the load.
        /// </summary>
        public float progress { get { return isDone ? 1f : allow ? 0f : 0.9f; } }
        public int priority;
        public bool allowSceneActivation { get { return allow; } set { allow = value; } }
        internal override bool Ready(bool endOfFrame) { return !endOfFrame && isDone; }
        internal bool TryRun()
        {
            if (!allow) return false;
            work?.Invoke();
            isDone = true;
            return true;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object wait;
        int yieldFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }
        internal bool Runs(IEnumerator e) { return stack.Contains(e); }
        internal override bool Ready(bool endOfFrame) { return !endOfFrame && done; }

        internal bool CanResume(bool endOfFrame)
        {
            if (done) return false;
            if (wait is YieldInstruction y) return (endOfFrame || Time.frameCount > yieldFrame) && y.Ready(endOfFrame);
            return !endOfFrame && Time.frameCount > yieldFrame;
        }

        internal void Step()
        {
            while (!done)
            {
                if (!owner) { Stop(); return; }
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) { Stop(); return; }
                    continue;
                }
                if (top.Current is IEnumerator inner && !(top.Current is CustomYieldInstruction)) { stack.Push(inner); continue; }
                wait = top.Current;
                yieldFrame = Time.frameCount;
                return;
            }
        }

        internal void Stop()
        {
            done = true;
            owner.routines.Remove(this);
            EngineHost.routines.Remove(this);
        }
    }
}
