/*
 * Declares event-stream contracts: sinks that fire or hold values, streams that take callbacks and
 * can merge, and a holder of a destObs stream.
 */
using System;

namespace FRP
{
    public interface IDestroyObservable
    {
        IEventStream<FP.Dummy> destObs { get; }
    }

    public interface IEventStreamSink<T> : IDisposable
    {
        void Fire(T arg);
        void Fire();
        void Hold(T arg);
        /// <summary>
        /// Hides IDisposable.Dispose; a single public Dispose method can implement both.
        /// </summary>
        new void Dispose();
    }

    public interface IEventStream<T>
    {
        Action Subscribe(Action<T, bool> onFire);
        Action SubscribeAndFire(Action<T, bool> onFire);
        IEventStream<T> Merge(IEventStream<T> other);
        bool isOpen();
    }
}
