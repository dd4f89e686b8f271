/*
 * Builds a view over a source collection, bounded by capacity, with the comparer defining item
 * order.
 */
using System.Collections.Generic;

namespace Common.Domain.Repositories.Collections.LimitedCapacity
{
    public interface ILimitedCapacityRepositoryItemsFactory
    {
        ILimitedCapacityRepositoryItems<T> Create<T>(IRepositoryItems<T> sourceCollection, int capacity, IComparer<T> orderComparer);
    }
}
