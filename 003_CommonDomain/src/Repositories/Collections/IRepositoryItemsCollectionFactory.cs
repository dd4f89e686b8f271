/*
 * Creates mutable repository collections, either empty or filled with the given items.
 */
using System.Collections.Generic;

namespace Common.Domain.Repositories.Collections
{
    public interface IRepositoryItemsCollectionFactory
    {
        IRepositoryItemsCollection<T> Create<T>();

        IRepositoryItemsCollection<T> Create<T>(IEnumerable<T> items);
    }
}
