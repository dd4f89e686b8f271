/*
 * Hands out disposable value handles per key, building a value with the given factory where
 * needed, and lists all values.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.ReferenceCounter
{
    public interface IReferenceCounter<TKey, TValue>
    {
        IRW<TValue> GetOrCreate(TKey key, Func<TKey, TValue> factory);
        IEnumerable<TValue> Values { get; }
    }
}
