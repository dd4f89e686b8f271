/*
 * Disposable sorted item view; UpdateSorting takes a single item to reposition.
 */
using System;

namespace Common.Domain.Repositories.Collections.Sorting
{
    public interface ISortedRepositoryItemsCollection<T> : IRepositoryItems<T>, IDisposable
    {
        void UpdateSorting(T item);
    }
}
