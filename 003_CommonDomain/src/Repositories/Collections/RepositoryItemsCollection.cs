/*
 * Observable list of repository items that pairs a List<T>, which keeps order and duplicates, with
 * a Dictionary<T,int> counting occurrences of each item, so Contains is a hash lookup. Each
 * mutator first updates both stores, then notifies subscribers in order: plain delegate handlers,
 * then listener objects registered through ItemsEvents, then the Changed event and ChangedEvent
 * listeners. Most members, including event subscription, assert that the caller runs on the
 * ThreadKind given at construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events;
using Common.Domain.Performance;
using Common.Domain.Repositories;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Repositories.Collections
{
    public class RepositoryItemsCollection<T> : IRepositoryItemsCollection<T>
    {
        private readonly Event<IRepositoryItemsChangedEventListener> _changedEvent;

        private readonly List<T> _internalCollection;
        /// <summary>
        /// Occurrence count per item; an item stays a key until its count drops to zero, so a value
        /// added twice and removed once still passes Contains.
        /// </summary>
        private readonly Dictionary<T, int> _internalDictionary;
        private readonly Event<IRepositoryItemsEventsListener<T>> _itemsEvents;
        /// <summary>
        /// Backing lists for ItemsAdded and ItemsRemoved; the custom accessors let subscription be
        /// thread-checked.
        /// </summary>
        private readonly List<RepositoryItemsAddedEventHandler<T>> _addEventListeners = new List<RepositoryItemsAddedEventHandler<T>>();
        private readonly List<RepositoryItemsRemovedEventHandler<T>> _removeEventListeners = new List<RepositoryItemsRemovedEventHandler<T>>();

        /// <summary>
        /// Thread the collection is bound to; passed to ThreadAssert on access and to both Event
        /// instances.
        /// </summary>
        protected readonly ThreadKind ThreadKind;

        public RepositoryItemsCollection(ThreadKind threadKind = ThreadKind.NotImportant)
            : this(Enumerable.Empty<T>(), threadKind)
        {
        }

        public RepositoryItemsCollection(IEnumerable<T> items, ThreadKind threadKind = ThreadKind.NotImportant)
        {
            ThreadKind = threadKind;
            // Copies the initial items, so later changes to the passed sequence are not seen.
            _internalCollection = items.ToList();
            _internalDictionary = new Dictionary<T, int>();

            AddRangeToInternalDictionary(_internalCollection);

            _itemsEvents = new Event<IRepositoryItemsEventsListener<T>>(ThreadKind);
            _changedEvent = new Event<IRepositoryItemsChangedEventListener>(ThreadKind);
        }

        public event Action Cleared;

        public event RepositoryItemsAddedEventHandler<T> ItemsAdded
        {
            add
            {
                ThreadAssert.AlwaysThreadIs(ThreadKind);
                _addEventListeners.Add(value);
            }
            remove
            {
                ThreadAssert.AlwaysThreadIs(ThreadKind);
                _addEventListeners.Remove(value);
            }
        }

        public event RepositoryItemsRemovedEventHandler<T> ItemsRemoved
        {
            add
            {
                ThreadAssert.AlwaysThreadIs(ThreadKind);
                _removeEventListeners.Add(value);
            }
            remove
            {
                ThreadAssert.AlwaysThreadIs(ThreadKind);
                _removeEventListeners.Remove(value);
            }
        }

        public event Action Changed;

        public IEvent<IRepositoryItemsEventsListener<T>> ItemsEvents
        {
            get { return _itemsEvents; }
        }

        public IEvent<IRepositoryItemsChangedEventListener> ChangedEvent
        {
            get { return _changedEvent; }
        }

        public void Remove(T item)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);
            // Removes only the first occurrence; the dictionary count is decremented in step, and
            // events fire only if something was actually removed.
            var removed = _internalCollection.Remove(item);
            RemoveFromInternalDictionary(item);
            if (removed)
                OnItemsRemoved(new[] { item }.AsReadOnlyCollection(), true);
        }

        public int Count
        {
            get
            {
                ThreadAssert.AlwaysThreadIs(ThreadKind);
                return _internalCollection.Count;
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);
            // Returns the live List enumerator, so changing the collection while enumerating
            // throws; callers that inspect and then modify it need to snapshot first.
            return _internalCollection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void AddRange(IEnumerable<T> newItems)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);
            var readOnlyCollection = newItems.AsReadOnlyCollection();
            // An empty input returns before any change or event.
            if (readOnlyCollection.Count == 0)
                return;
            _internalCollection.AddRange(readOnlyCollection);
            AddRangeToInternalDictionary(readOnlyCollection);
            OnItemsAdded(readOnlyCollection);
        }

        public void RemoveRange(IEnumerable<T> oldItems)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);
            // Collects only items the list really held, so the removal event reports actual
            // removals; asking to remove a missing item changes nothing.
            var removingItems = new List<T>();
            foreach (var oldItem in oldItems)
            {
                if (_internalCollection.Remove(oldItem))
                    removingItems.Add(oldItem);
                RemoveFromInternalDictionary(oldItem);
            }
            if (removingItems.Count == 0)
                return;
            OnItemsRemoved(removingItems.AsReadOnlyCollection(), true);
        }

        public void Add(T item)
        {
            AddRange(item.AsArray());
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);
            _internalCollection.CopyTo(array, arrayIndex);
        }

        public void Clear()
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);
            // Snapshot taken before clearing so the removal event can still report every former
            // item.
            var removingItems = _internalCollection.ToArray().AsReadOnlyCollection();
            _internalCollection.Clear();
            _internalDictionary.Clear();
            // raiseChanged is false here because OnItemsCleared raises Changed right after, giving
            // a single Changed notification per clear; the removal event fires even when the
            // collection was already empty.
            OnItemsRemoved(removingItems, false);
            OnItemsCleared();
        }

        public bool Contains(T item)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);
            // Null short-circuits to false, as Dictionary keys cannot be null and ContainsKey
            // would throw.
            return (item != null) && _internalDictionary.ContainsKey(item);
        }

        public int IndexOf(T item)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);
            return _internalCollection.IndexOf(item);
        }

        public T GetByIndex(int index)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);
            return _internalCollection[index];
        }

        private void RemoveFromInternalDictionary(T item)
        {
            int currentInternalLeftRightCounter;
            // A missing key leaves the counter at 0, which takes the removal branch and has no
            // effect; a count of 2 becomes 1, and a count of 1 removes the key.
            _internalDictionary.TryGetValue(item, out currentInternalLeftRightCounter);
            if (currentInternalLeftRightCounter > 1)
            {
                _internalDictionary[item] = --currentInternalLeftRightCounter;
            }
            else
            {
                _internalDictionary.Remove(item);
            }
        }

        private void AddRangeToInternalDictionary(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                int currentInternalLeftRightCounter;
                if (_internalDictionary.TryGetValue(item, out currentInternalLeftRightCounter))
                {
                    // Repeated items only raise the counter, so the dictionary holds one key per
                    // distinct value.
                    _internalDictionary[item] = ++currentInternalLeftRightCounter;
                }
                else
                {
                    _internalDictionary.Add(item, 1);
                }
            }
        }

        public void InsertRange(int index, IEnumerable<T> newItems)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);
            var readOnlyCollection = newItems.AsReadOnlyCollection();
            if (readOnlyCollection.Count == 0)
                return;
            // Dictionary counts are updated exactly as in AddRange; the position matters only in
            // the list.
            _internalCollection.InsertRange(index, readOnlyCollection);
            AddRangeToInternalDictionary(readOnlyCollection);
            OnItemsAdded(readOnlyCollection);
        }

        public void RemoveAt(int index)
        {
            RemoveRange(index, 1);
        }

        public void RemoveRange(int index, int count)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind);
            // Skip and Take clamp to the list, so an index past the end removes nothing and raises
            // no events, and a count beyond the end is cut; with 5 items, index 3 and count 10
            // remove 2 items.
            var removingItems = _internalCollection.Skip(index).Take(count).AsReadOnlyCollection();
            if (removingItems.Count == 0)
                return;
            _internalCollection.RemoveRange(index, removingItems.Count);
            foreach (var removingItem in removingItems)
            {
                RemoveFromInternalDictionary(removingItem);
            }
            OnItemsRemoved(removingItems, true);
        }

        /// <summary>
        /// Virtual hooks let derived collections react to mutations; an override that skips the
        /// base call stops the matching events.
        /// </summary>
        protected virtual void OnItemsCleared()
        {
            RaiseCleared();
            RaiseChanged();
        }

        protected virtual void OnItemsAdded(IReadOnlyCollection<T> newItems)
        {
            RaiseItemsAdded(newItems);
            RaiseChanged();
        }

        protected virtual void OnItemsRemoved(IReadOnlyCollection<T> actuallyRemovedItems, bool raiseChanged)
        {
            RaiseItemsRemoved(actuallyRemovedItems);
            if (raiseChanged)
                RaiseChanged();
        }

        private void RaiseItemsAdded(IReadOnlyCollection<T> newItems)
        {
            // Iterates a copy so a handler may subscribe or unsubscribe during dispatch without
            // invalidating the loop.
            foreach (var itemsAddedEventHandler in _addEventListeners.ToArray())
            {
                itemsAddedEventHandler(newItems);
            }
            _itemsEvents.ForEachListener(listener => listener.OnItemsAdded(newItems));
        }

        private void RaiseItemsRemoved(IReadOnlyCollection<T> actuallyRemovedItems)
        {
            foreach (var removeEventListener in _removeEventListeners.ToArray())
            {
                removeEventListener(actuallyRemovedItems);
            }
            _itemsEvents.ForEachListener(listener => listener.OnItemsRemoved(actuallyRemovedItems));
        }

        private void RaiseCleared()
        {
            // Wrapped in a trace measurement that logs the start and end of the notification.
            using (CommonSystemTrace.Measure("RaiseCleared", SystemTraceLoggingMode.LogStart | SystemTraceLoggingMode.LogEnd))
            {
                Cleared.Raise();
                _itemsEvents.ForEachListener(listener => listener.OnCollectionCleared());
            }
        }

        private void RaiseChanged()
        {
            using (CommonSystemTrace.Measure("RaiseChanged", SystemTraceLoggingMode.LogStart | SystemTraceLoggingMode.LogEnd))
            {
                Changed.Raise();
                _changedEvent.ForEachListener(listener => listener.OnCollectionChanged());
            }
        }
    }
}
