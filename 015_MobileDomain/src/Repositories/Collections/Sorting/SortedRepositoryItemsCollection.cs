/*
 * Keeps a comparer-sorted mirror of a repository item collection. The constructor copies the
 * current source items, then registers as a listener so that clears, additions and removals on the
 * source are replayed into an internal SortedList. Enumeration yields items in sorted order, while
 * Count and every event come straight from the source. Items whose sort key changes in place must
 * be repositioned through UpdateSorting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Common.Domain.Application.Events;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Sorting;

namespace Mobile.Domain.Repositories.Collections.Sorting
{
    public class SortedRepositoryItemsCollection<T> : ISortedRepositoryItemsCollection<T>, IRepositoryItemsEventsListener<T>
    {
        /// <summary>
        /// Each item is both key and value. SortedList.Add throws when the comparer reports an
        /// equal key already present, so the comparer must tell every item apart.
        /// </summary>
        private readonly SortedList<T, T> _internalCollection;
        private readonly IRepositoryItems<T> _sourceItems;

        public SortedRepositoryItemsCollection(IRepositoryItems<T> sourceItems, IComparer<T> comparer)
        {
            _sourceItems = sourceItems;
            _internalCollection = new SortedList<T, T>(comparer);

            foreach (var item in sourceItems)
            {
                _internalCollection.Add(item, item);
            }
            // Registered after the initial copy, so the snapshot is filled before incremental
            // events arrive.
            _sourceItems.ItemsEvents.AddListener(this, true);
        }

        void IRepositoryItemsEventsListener<T>.OnCollectionCleared()
        {
            _internalCollection.Clear();
        }

        void IRepositoryItemsEventsListener<T>.OnItemsAdded(IReadOnlyCollection<T> items)
        {
            foreach (var item in items)
            {
                _internalCollection.Add(item, item);
            }
        }

        void IRepositoryItemsEventsListener<T>.OnItemsRemoved(IReadOnlyCollection<T> items)
        {
            foreach (var item in items)
            {
                // Remove finds the key through the comparer, so an item whose sort fields changed
                // without UpdateSorting may not be found.
                _internalCollection.Remove(item);
            }
        }

        public void UpdateSorting(T item)
        {
            // IndexOfValue matches by default equality rather than the comparer, so it still finds
            // an item whose sort key is stale; removing and re-adding it moves the item to its new
            // position. Unknown items are ignored.
            var index = _internalCollection.IndexOfValue(item);
            if (index == -1)
            {
                return;
            }

            _internalCollection.RemoveAt(index);
            _internalCollection.Add(item, item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _internalCollection.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int Count => _sourceItems.Count;

        public IEvent<IRepositoryItemsEventsListener<T>> ItemsEvents => _sourceItems.ItemsEvents;
        public IEvent<IRepositoryItemsChangedEventListener> ChangedEvent => _sourceItems.ChangedEvent;

        public event Action Cleared
        {
            add => _sourceItems.Cleared += value;
            remove => _sourceItems.Cleared -= value;
        }

        public event RepositoryItemsAddedEventHandler<T> ItemsAdded
        {
            add => _sourceItems.ItemsAdded += value;
            remove => _sourceItems.ItemsAdded -= value;
        }

        public event RepositoryItemsRemovedEventHandler<T> ItemsRemoved
        {
            add => _sourceItems.ItemsRemoved += value;
            remove => _sourceItems.ItemsRemoved -= value;
        }

        public event Action Changed
        {
            add => _sourceItems.Changed += value;
            remove => _sourceItems.Changed -= value;
        }

        public void Dispose()
        {
            _sourceItems.ItemsEvents.RemoveListener(this);
        }
    }
}
