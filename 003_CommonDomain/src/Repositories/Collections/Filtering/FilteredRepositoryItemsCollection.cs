/*
 * Keeps a live subset of a source collection: the items the filter accepts, held in an inner
 * collection made by the factory. The constructor subscribes to the filter's Changed event and to
 * the source's item events, then fills the subset. After that, source additions are filtered in,
 * removals and clears are mirrored, and a filter change re-runs Refresh. Consumers' events, Count
 * and enumeration are forwarded to the inner collection, so they see changes to the subset only.
 * Dispose detaches both subscriptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Common.Domain.Application.Events;
using Common.Domain.Performance;
using Common.Domain.TestInstrumentation;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Repositories.Collections.Filtering
{
    public class FilteredRepositoryItemsCollection<T> : 
        MemoryTrackingObject, IFilteredRepositoryItemsCollection<T>, IRepositoryItemsEventsListener<T>
    {
        private readonly IRepositoryItemsFilter<T> _filter;
        private readonly IRepositoryItemsCollection<T> _internalCollection;
        private readonly IRepositoryItems<T> _sourceItems;

        public FilteredRepositoryItemsCollection(
            IRepositoryItems<T> sourceItems,
            IRepositoryItemsFilter<T> filter,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        {
            _sourceItems = sourceItems;
            _filter = filter;
            // The inner collection is what consumers observe; it is changed only by this class's
            // handlers and Refresh methods.
            _internalCollection = repositoryItemsCollectionFactory.Create<T>();

            _filter.Changed += OnFilterChanged;
            _sourceItems.ItemsEvents.AddListener(this, true);
            InitializeInternalCollection();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _internalCollection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Adding or removing a handler here goes straight to the inner collection, so the handler
        /// is raised by the subset's own changes, not by the source's.
        /// </summary>
        public event Action Cleared
        {
            add => _internalCollection.Cleared += value;
            remove => _internalCollection.Cleared -= value;
        }

        public int Count => _internalCollection.Count;

        public event RepositoryItemsAddedEventHandler<T> ItemsAdded
        {
            add => _internalCollection.ItemsAdded += value;
            remove => _internalCollection.ItemsAdded -= value;
        }

        public event RepositoryItemsRemovedEventHandler<T> ItemsRemoved
        {
            add => _internalCollection.ItemsRemoved += value;
            remove => _internalCollection.ItemsRemoved -= value;
        }

        public event Action Changed
        {
            add => _internalCollection.Changed += value;
            remove => _internalCollection.Changed -= value;
        }

        public IEvent<IRepositoryItemsEventsListener<T>> ItemsEvents => _internalCollection.ItemsEvents;

        public IEvent<IRepositoryItemsChangedEventListener> ChangedEvent => _internalCollection.ChangedEvent;

        /// <summary>
        /// Stale items are removed before new matches are added. Example: source {a:5, b:15, c:25},
        /// filter "under 10", subset {a}; after the filter becomes "over 10", the removal pass
        /// drops a and the add pass adds b and c.
        /// </summary>
        public void Refresh()
        {
            using (CommonSystemTrace.Measure("Refresh", SystemTraceLoggingMode.LogStart | SystemTraceLoggingMode.LogEnd))
            {
                RemoveNotMatchedItems();
                AddNewItems();
            }
        }

        public bool Contains(T value)
        {
            return _internalCollection.Contains(value);
        }

        /// <summary>
        /// Checks one item against the filter. A held item that no longer matches is removed, an
        /// absent item that matches is added, and otherwise nothing changes. The item is not
        /// checked against the source, so only source items should be passed.
        /// </summary>
        public void Refresh(T item)
        {
            if (_internalCollection.Contains(item))
            {
                if (!_filter.MatchesTheFilter(item))
                {
                    _internalCollection.Remove(item);
                }
            }
            else if (_filter.MatchesTheFilter(item))
            {
                _internalCollection.Add(item);
            }
        }

        /// <summary>
        /// A source clear empties the whole subset.
        /// </summary>
        void IRepositoryItemsEventsListener<T>.OnCollectionCleared()
        {
            _internalCollection.Clear();
        }

        /// <summary>
        /// Only the added items that pass the filter reach the subset; adding x and y when only y
        /// matches adds y alone.
        /// </summary>
        void IRepositoryItemsEventsListener<T>.OnItemsAdded(IReadOnlyCollection<T> items)
        {
            var filteredItems = items.FilterReadOnlyCollection(_filter.MatchesTheFilter);
            _internalCollection.AddRange(filteredItems);
        }

        /// <summary>
        /// Removed items are not filtered, so RemoveRange also receives source items that were
        /// never in the subset.
        /// </summary>
        void IRepositoryItemsEventsListener<T>.OnItemsRemoved(IReadOnlyCollection<T> items)
        {
            _internalCollection.RemoveRange(items);
        }

        private void AddNewItems()
        {
            using (CommonSystemTrace.Measure("AddNewItems", SystemTraceLoggingMode.LogStart | SystemTraceLoggingMode.LogEnd))
            {
                // The Contains check stops items that are already in the subset from being added a
                // second time during Refresh.
                var itemsToAdd = _sourceItems.FilterReadOnlyCollection(
                    sourceItem => _filter.MatchesTheFilter(sourceItem) && !_internalCollection.Contains(sourceItem));
                _internalCollection.AddRange(itemsToAdd);
            }
        }

        private void RemoveNotMatchedItems()
        {
            using (CommonSystemTrace.Measure("RemoveNotMatchedItems", SystemTraceLoggingMode.LogStart | SystemTraceLoggingMode.LogEnd))
            {
                // The rejected items are collected first and removed afterwards, so the inner
                // collection is not changed while it is being enumerated.
                var itemsToRemove = _internalCollection.FilterReadOnlyCollection(internalItem => !_filter.MatchesTheFilter(internalItem));
                _internalCollection.RemoveRange(itemsToRemove);
            }
        }

        /// <summary>
        /// Any filter change, including one raised by an inner filter of a combined filter, leads
        /// to a full Refresh.
        /// </summary>
        private void OnFilterChanged()
        {
            Refresh();
        }

        /// <summary>
        /// Filtering and adding are traced as two separate measured steps, so the cost of each
        /// shows on its own.
        /// </summary>
        private void InitializeInternalCollection()
        {
            IReadOnlyCollection<T> matchedItems;
            using (CommonSystemTrace.Measure("Where", SystemTraceLoggingMode.LogStart | SystemTraceLoggingMode.LogEnd))
            {
                matchedItems = _sourceItems.FilterReadOnlyCollection(_filter.MatchesTheFilter);
            }

            using (CommonSystemTrace.Measure("AddRange", SystemTraceLoggingMode.LogStart | SystemTraceLoggingMode.LogEnd))
            {
                _internalCollection.AddRange(matchedItems);
            }
        }

        /// <summary>
        /// Virtual, so a subclass can detach its own subscriptions and then call this. The inner
        /// collection is not disposed here.
        /// </summary>
        public virtual void Dispose()
        {
            _sourceItems.ItemsEvents.RemoveListener(this);
            _filter.Changed -= OnFilterChanged;
        }
    }
}
