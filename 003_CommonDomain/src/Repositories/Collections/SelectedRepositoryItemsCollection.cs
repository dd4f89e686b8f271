/*
 * Mirrors a source collection as the values a selector picks from its items, following the source
 * through its item events. A dictionary from each item to its current value lets removals and
 * Invalidate find the old value. Enumeration, counts and events all come from an internal
 * collection. The source holds no update signal for this view, so after an item changes its value
 * is picked again only when Invalidate is called; Dispose detaches from the source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events;

namespace Common.Domain.Repositories.Collections
{
    /// <summary>
    /// A live view holding, for every item of the source, the value the selector picks from it;
    /// Invalidate picks an item's value again after the item changed. Dispose to stop following
    /// the source.
    /// </summary>
    public class SelectedRepositoryItemsCollection<T, TSelected> : ISelectedRepositoryItemsCollection<T, TSelected>, IRepositoryItemsEventsListener<T>
    {
        private readonly IRepositoryItems<T> _sourceItems;
        private readonly Func<T, TSelected> _selector;
        private readonly IRepositoryItemsCollection<TSelected> _internalCollection;
        /// <summary>
        /// Invariant: each value here is in the internal collection. Two items may select equal
        /// values, and both are then held in the internal collection.
        /// </summary>
        private readonly Dictionary<T, TSelected> _selectedByItem = new Dictionary<T, TSelected>();

        public SelectedRepositoryItemsCollection(IRepositoryItems<T> sourceItems, Func<T, TSelected> selector)
        {
            _sourceItems = sourceItems;
            _selector = selector;
            // The internal collection comes from a factory instance created here, not from one
            // passed in.
            _internalCollection = new RepositoryItemsCollectionFactory().Create<TSelected>();

            // The snapshot is selected before the listener is attached. Select overwrites a map
            // entry instead of skipping it, so an item reported twice would give two values in the
            // internal collection but only one map entry.
            _internalCollection.AddRange(Select(_sourceItems.ToArray()));
            _sourceItems.ItemsEvents.AddListener(this, true);
        }

        public int Count => _internalCollection.Count;

        public IEvent<IRepositoryItemsEventsListener<TSelected>> ItemsEvents => _internalCollection.ItemsEvents;

        public IEvent<IRepositoryItemsChangedEventListener> ChangedEvent => _internalCollection.ChangedEvent;

        public event Action Cleared
        {
            add => _internalCollection.Cleared += value;
            remove => _internalCollection.Cleared -= value;
        }

        public event RepositoryItemsAddedEventHandler<TSelected> ItemsAdded
        {
            add => _internalCollection.ItemsAdded += value;
            remove => _internalCollection.ItemsAdded -= value;
        }

        public event RepositoryItemsRemovedEventHandler<TSelected> ItemsRemoved
        {
            add => _internalCollection.ItemsRemoved += value;
            remove => _internalCollection.ItemsRemoved -= value;
        }

        public event Action Changed
        {
            add => _internalCollection.Changed += value;
            remove => _internalCollection.Changed -= value;
        }

        public IEnumerator<TSelected> GetEnumerator()
        {
            return _internalCollection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// An item the view does not hold is ignored; an unchanged value changes nothing.
        /// </summary>
        public void Invalidate(T item)
        {
            if (!_selectedByItem.TryGetValue(item, out var oldSelected))
            {
                return;
            }

            // The selector runs again only for items already held.
            var newSelected = _selector(item);
            if (EqualityComparer<TSelected>.Default.Equals(oldSelected, newSelected))
            {
                return;
            }

            _selectedByItem[item] = newSelected;
            // The old value is removed and the new one added, instead of being replaced in place.
            // Listeners therefore see a removal followed by an addition, and the value's position
            // may change.
            _internalCollection.Remove(oldSelected);
            _internalCollection.Add(newSelected);
        }

        public void OnCollectionCleared()
        {
            _selectedByItem.Clear();
            // Clearing the map with the collection keeps the invariant, so later additions start
            // fresh.
            _internalCollection.Clear();
        }

        public void OnItemsAdded(IReadOnlyCollection<T> items)
        {
            _internalCollection.AddRange(Select(items));
        }

        public void OnItemsRemoved(IReadOnlyCollection<T> items)
        {
            // Only items the map knows are removed, and their values go out in one RemoveRange
            // call.
            var removedSelected = new List<TSelected>();
            foreach (var item in items)
            {
                if (_selectedByItem.TryGetValue(item, out var selected))
                {
                    _selectedByItem.Remove(item);
                    removedSelected.Add(selected);
                }
            }

            _internalCollection.RemoveRange(removedSelected);
        }

        private List<TSelected> Select(IEnumerable<T> items)
        {
            var selectedItems = new List<TSelected>();
            foreach (var item in items)
            {
                var selected = _selector(item);
                // Assignment by index, not Add, so selecting an item already in the map replaces
                // its entry instead of throwing.
                _selectedByItem[item] = selected;
                selectedItems.Add(selected);
            }

            return selectedItems;
        }

        public void Dispose()
        {
            // Detaches from the source only; the values held stay readable but are no longer
            // updated.
            _sourceItems.ItemsEvents.RemoveListener(this);
        }
    }
}
