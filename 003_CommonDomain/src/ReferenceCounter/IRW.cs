/*
 * Disposable wrapper that exposes a single covariant Value.
 */
using System;

namespace Common.Domain.ReferenceCounter
{
    public interface IRW<out TValue> : IDisposable
    {
        TValue Value { get; }
    }
}
