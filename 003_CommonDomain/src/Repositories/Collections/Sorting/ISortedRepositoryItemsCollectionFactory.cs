/*
 * Creates a sorted view over source items, using the given comparer for order.
 */
using System.Collections.Generic;

namespace Common.Domain.Repositories.Collections.Sorting
{
    public interface ISortedRepositoryItemsCollectionFactory
    {
        ISortedRepositoryItemsCollection<T> Create<T>(IRepositoryItems<T> sourceItems, IComparer<T> comparer);
    }
}
