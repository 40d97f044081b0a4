/*
 * Declares a deferred value whose evaluation yields an Either of T or an Exception, and a
 * combinable type with a UNIT.
 */
using System;

namespace FP
{
    public interface Lazy<T>
    {
        T Value { get; }
        Either<T, Exception> eval { get; }
        void WaitForEval(Action<Either<T, Exception>> onFinished);
    }

    public interface SemiGroup<T>
    {
        T UNIT { get; }
        T Combine(T a, T b);
    }
}
