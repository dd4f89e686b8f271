/*
 * Symbol-bound snapshot exposing its entries; T is covariant, so a specific snapshot can be used
 * as a base one.
 */
using System.Collections.Generic;
using Common.Domain.PriceSnapshot;

namespace Common.Domain.Deals
{
    public interface ISnapshot<out T> : ISymbolContainable where T : ISnapshotEntry
    {
        IEnumerable<T> Entries { get; }
    }
}
