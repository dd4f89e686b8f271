/*
 * Adapts three delegates to IRepositoryItemsEventsListener, so a caller can register with a
 * collection's ItemsEvents using lambdas instead of writing a listener class. Each interface
 * method forwards straight to its delegate, and the read-only item collections are passed on typed
 * as IEnumerable<T>. The delegates are stored once and cannot be replaced.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Repositories.Collections
{
    public class RepositoryItemsEventsListener<T> : IRepositoryItemsEventsListener<T>
    {
        private readonly Action<IEnumerable<T>> _onItemsAdded;
        private readonly Action<IEnumerable<T>> _onItemsRemoved;
        private readonly Action _onCollectionCleared;

        public RepositoryItemsEventsListener(Action<IEnumerable<T>> onItemsAdded, Action<IEnumerable<T>> onItemsRemoved, Action onCollectionCleared)
        {
            _onItemsAdded = onItemsAdded;
            _onItemsRemoved = onItemsRemoved;
            _onCollectionCleared = onCollectionCleared;
        }

        public void OnCollectionCleared()
        {
            _onCollectionCleared.Invoke();
        }

        public void OnItemsAdded(IReadOnlyCollection<T> items)
        {
            _onItemsAdded.Invoke(items);
        }

        public void OnItemsRemoved(IReadOnlyCollection<T> items)
        {
            _onItemsRemoved.Invoke(items);
        }
    }
}
