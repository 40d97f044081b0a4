using System;
using System.Collections.Generic;

namespace FRP
{
    /// <summary>
    /// A stream of values: Fire hands a value to every subscriber, Hold also keeps it for those that
    /// SubscribeAndFire later. The bool given to a subscriber says whether the value is a held one.
    /// After Dispose it is closed and fires nothing.
    /// </summary>
    public class EventStream<T> : IEventStream<T>, IEventStreamSink<T>
    {
        private List<Action<T, bool>> subscribers = new List<Action<T, bool>>();
        private bool open = true;
        private bool hasHeld = false;
        private T held;

        public Action Subscribe(Action<T, bool> onFire)
        {
            if (open)
            {
                subscribers.Add(onFire);
            }
            return () => subscribers.Remove(onFire);
        }

        public Action SubscribeAndFire(Action<T, bool> onFire)
        {
            Action unsubscribe = Subscribe(onFire);
            if (hasHeld)
            {
                onFire(held, true);
            }
            return unsubscribe;
        }

        /// <summary>
        /// A stream that fires what either of the two fires.
        /// </summary>
        public IEventStream<T> Merge(IEventStream<T> other)
        {
            EventStream<T> merged = new EventStream<T>();
            Subscribe((v, isHeld) => merged.Fire(v));
            other.Subscribe((v, isHeld) => merged.Fire(v));
            return merged;
        }

        public bool isOpen()
        {
            return open;
        }

        public void Fire(T arg)
        {
            if (open)
            {
                subscribers.ToArray().ForEach(s => s(arg, false));
            }
        }

        public void Fire()
        {
            Fire(default(T));
        }

        public void Hold(T arg)
        {
            held = arg;
            hasHeld = true;
            if (open)
            {
                subscribers.ToArray().ForEach(s => s(arg, true));
            }
        }

        public void Dispose()
        {
            open = false;
            subscribers.Clear();
        }
    }

    /// <summary>
    /// The stream through which an object reports that it is destroyed.
    /// </summary>
    public class DestroyObservable : IDestroyObservable
    {
        private EventStream<FP.Dummy> stream = new EventStream<FP.Dummy>();

        public static DestroyObservable Create()
        {
            return new DestroyObservable();
        }

        public IEventStream<FP.Dummy> destObs
        {
            get { return stream; }
        }
    }
}
