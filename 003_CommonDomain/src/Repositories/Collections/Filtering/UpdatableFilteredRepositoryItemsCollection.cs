/*
 * Extends the filtered view so that a change inside an item, signalled by its Updated event, also
 * refreshes the subset. Every source item is subscribed at construction. The source's ItemsAdded
 * and ItemsRemoved events then keep the subscriptions in step with the source's contents. Dispose
 * unsubscribes from the current source items and the source events before the base detaches its
 * own listeners.
 */
using System;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Repositories.Collections.Filtering
{
    public class UpdatableFilteredRepositoryItemsCollection<T> : FilteredRepositoryItemsCollection<T>, IDisposable
        where T : Equality.INotifyUpdated
    {
        /// <summary>
        /// Kept separately from the base's private copy so that Dispose can walk the source's
        /// current items and detach the events.
        /// </summary>
        private readonly IRepositoryItems<T> _sourceItems;

        public UpdatableFilteredRepositoryItemsCollection(
            IRepositoryItems<T> sourceItems,
            IRepositoryItemsFilter<T> filter,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory) : base(sourceItems, filter, repositoryItemsCollectionFactory)
        {
            _sourceItems = sourceItems;

            sourceItems.ForEach(SubscribeToItem);

            sourceItems.ItemsAdded += OnItemsAdded;
            sourceItems.ItemsRemoved += OnItemsRemoved;
        }

        private void OnItemsAdded(System.Collections.Generic.IEnumerable<T> newItems)
        {
            newItems.ForEach(SubscribeToItem);
        }

        private void OnItemsRemoved(System.Collections.Generic.IEnumerable<T> removedItems)
        {
            removedItems.ForEach(UnsubscribeFromItem);
        }

        private void SubscribeToItem(T item)
        {
            item.Updated += OnItemUpdated;
        }

        private void UnsubscribeFromItem(T item)
        {
            item.Updated -= OnItemUpdated;
        }

        /// <summary>
        /// The Updated handler takes no arguments, so it cannot tell which item changed; a full
        /// Refresh re-checks the whole subset and the whole source.
        /// </summary>
        private void OnItemUpdated()
        {
            Refresh();
        }

        public override void Dispose()
        {
            _sourceItems.ForEach(UnsubscribeFromItem);
            _sourceItems.ItemsAdded -= OnItemsAdded;
            _sourceItems.ItemsRemoved -= OnItemsRemoved;
            
            base.Dispose();
        }
    }
}
