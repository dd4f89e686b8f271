/*
 * Keeps a bounded view of another repository collection, holding at most the given number of
 * source items: those ranked first by the comparer. It updates itself from the source's added,
 * removed and cleared events. The constructor subscribes before seeding from the whole source, and
 * Dispose detaches those handlers.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Repositories.Collections.LimitedCapacity
{
    public class LimitedCapacityRepositoryItems<T> : RepositoryItemsCollection<T>, ILimitedCapacityRepositoryItems<T>
    {
        private readonly IRepositoryItems<T> _sourceCollection;
        private readonly int _capacity;
        private readonly IComparer<T> _orderComparer;

        public LimitedCapacityRepositoryItems(IRepositoryItems<T> sourceCollection, int capacity, IComparer<T> orderComparer)
            : base(Enumerable.Empty<T>(), ThreadKind.NotImportant)
        {
            _sourceCollection = sourceCollection;
            _capacity = capacity;
            _orderComparer = orderComparer;

            _sourceCollection.ItemsAdded += OnLimitedItemsAdded;
            _sourceCollection.ItemsRemoved += OnLimitedItemsRemoved;
            _sourceCollection.Cleared += OnLimitedItemsCleared;

            OnLimitedItemsAdded(_sourceCollection);
        }

        private void OnLimitedItemsCleared()
        {
            Clear();
        }

        private void OnLimitedItemsRemoved(IEnumerable<T> removedItems)
        {
            var removingItems = removedItems.ToArray();
            RemoveRange(removingItems);
            // Adds as many of the lowest-ranked source items not yet held as there are free slots.
            var itemsToAdd = _sourceCollection.Except(this).OrderBy(arg => arg, _orderComparer).Take(_capacity - Count).ToArray();
            AddRange(itemsToAdd);
        }

        private void OnLimitedItemsAdded(IEnumerable<T> newItems)
        {
            // Example with capacity 3: held {1,4,6}, new {2,5}; the top three of the merge are
            // 1,2,4, so only 2 is added, and the next step drops 6.
            var itemsToAdd = this.Concat(newItems).OrderBy(arg => arg, _orderComparer).Take(_capacity).Except(this).ToArray();
            AddRange(itemsToAdd);
            // Trims whatever now ranks past the capacity, so the view never keeps more than the
            // limit after an addition.
            var itemsToRemove = this.OrderBy(arg => arg, _orderComparer).Skip(_capacity).ToArray();
            RemoveRange(itemsToRemove);
        }

        public virtual void Dispose()
        {
            _sourceCollection.ItemsAdded -= OnLimitedItemsAdded;
            _sourceCollection.ItemsRemoved -= OnLimitedItemsRemoved;
            _sourceCollection.Cleared -= OnLimitedItemsCleared;
        }
    }
}
