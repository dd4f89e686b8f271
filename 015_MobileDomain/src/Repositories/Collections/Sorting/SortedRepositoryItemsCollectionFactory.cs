/*
 * Singleton factory that creates a new sorted mirror over the given source items on each call; the
 * caller must Dispose the result to detach its listener from the source.
 */
using System.Collections.Generic;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Sorting;
using Core.Container.Attributes;

namespace Mobile.Domain.Repositories.Collections.Sorting
{
    [Export(InstanceKind.Single, typeof(ISortedRepositoryItemsCollectionFactory))]
    public class SortedRepositoryItemsCollectionFactory : ISortedRepositoryItemsCollectionFactory
    {
        public ISortedRepositoryItemsCollection<T> Create<T>(IRepositoryItems<T> sourceItems, IComparer<T> comparer)
        {
            return new SortedRepositoryItemsCollection<T>(sourceItems, comparer);
        }
    }
}
