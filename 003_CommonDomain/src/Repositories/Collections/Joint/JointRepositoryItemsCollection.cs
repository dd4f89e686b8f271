/*
 * Merges several source collections into one inner collection that consumers read and subscribe
 * to. The constructor listens to every source's item events and then copies all of their items in.
 * After that, additions and removals in any source are replayed into the merged collection.
 * Events, Count and enumeration are forwarded to the inner collection. Dispose stops listening and
 * disposes each source that is disposable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Repositories.Collections.Joint
{
    public class JointRepositoryItemsCollection<T> : IJointRepositoryItemsCollection<T>, IRepositoryItemsEventsListener<T>
    {
        private readonly IRepositoryItemsCollection<T> _internalCollection;
        /// <summary>
        /// Kept so that a clear can be worked out from what the sources still hold, and so that
        /// Dispose can reach every source.
        /// </summary>
        private readonly IRepositoryItems<T>[] _itemsCollections;

        public JointRepositoryItemsCollection(IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory, params IRepositoryItems<T>[] itemsCollections)
        {
            _itemsCollections = itemsCollections;
            _internalCollection = repositoryItemsCollectionFactory.Create<T>();

            foreach (var items in itemsCollections)
            {
                items.ItemsEvents.AddListener(this, true);
            }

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

        public event Action Cleared
        {
            add => _internalCollection.Cleared += value;
            remove => _internalCollection.Cleared -= value;
        }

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

        public int Count => _internalCollection.Count;

        public IEvent<IRepositoryItemsEventsListener<T>> ItemsEvents => _internalCollection.ItemsEvents;

        public IEvent<IRepositoryItemsChangedEventListener> ChangedEvent => _internalCollection.ChangedEvent;

        /// <summary>
        /// A cleared source is handled by recomputing the difference rather than by clearing
        /// everything, because the other sources' items must stay.
        /// </summary>
        void IRepositoryItemsEventsListener<T>.OnCollectionCleared()
        {
            ClearInternalCollection();
        }

        void IRepositoryItemsEventsListener<T>.OnItemsAdded(IReadOnlyCollection<T> items)
        {
            // Items are copied to an array before being passed on.
            var itemsArray = items.ToArray();
            _internalCollection.AddRange(itemsArray);
        }

        void IRepositoryItemsEventsListener<T>.OnItemsRemoved(IReadOnlyCollection<T> items)
        {
            var itemsArray = items.ToArray();
            _internalCollection.RemoveRange(itemsArray);
        }

        private void InitializeInternalCollection()
        {
            // The SelectMany query is lazy; ToArray runs it once over all sources before AddRange.
            var items = GetInternalCollectionsItems();
            var itemsArray = items.ToArray();
            _internalCollection.AddRange(itemsArray);
        }

        private IEnumerable<T> GetInternalCollectionsItems()
        {
            return _itemsCollections.SelectMany(items => items);
        }

        private void ClearInternalCollection()
        {
            var items = GetInternalCollectionsItems();
            // The merged items that no source still holds are the ones to drop. Example: sources A
            // {1, 2} and B {3}; after A is cleared, the sources yield {3}, so {1, 2, 3} Except {3}
            // removes 1 and 2.
            var itemsToRemove = _internalCollection.Except(items);
            // Except enumerates the inner collection itself, so it is materialised before
            // RemoveRange changes that collection.
            var itemsToRemoveArray = itemsToRemove.ToArray();
            _internalCollection.RemoveRange(itemsToRemoveArray);
        }

        /// <summary>
        /// The sources are disposed along with the joint collection, so it owns them. The inner
        /// collection is not disposed here.
        /// </summary>
        public void Dispose()
        {
            foreach (var itemsCollection in _itemsCollections)
            {
                itemsCollection.ItemsEvents.RemoveListener(this);
                itemsCollection.DisposeIfDisposable();
            }
        }
    }
}
