/*
 * Listener for clear, add and remove notifications; add and remove deliver the affected items as
 * one batch.
 */
using System.Collections.Generic;

namespace Common.Domain.Repositories.Collections
{
    public interface IRepositoryItemsEventsListener<in T>
    {
        void OnCollectionCleared();

        void OnItemsAdded(IReadOnlyCollection<T> items);

        void OnItemsRemoved(IReadOnlyCollection<T> items);
    }
}
