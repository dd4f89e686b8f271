/*
 * Mirrors a source collection as a collection of converted results, keeping the two in step
 * through the source's item events. A dictionary from each source item to its result lets removals
 * find what to take out without converting again. All events and enumeration are forwarded to an
 * internal collection, so consumers only ever see results. Dispose detaches from the source, after
 * which the view keeps its last contents.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events;

namespace Common.Domain.Repositories.Collections.Converting
{
    /// <summary>
    /// A live view holding one converted item per source item. Each source item is converted once,
    /// when it is added, and its result is removed with it.
    /// </summary>
    public class ConvertedRepositoryItemsCollection<TSource, TResult> :
        IDisposableRepositoryItems<TResult>, IRepositoryItemsEventsListener<TSource>
    {
        private readonly IRepositoryItems<TSource> _sourceItems;
        private readonly IRepositoryItemsConverter<TSource, TResult> _converter;
        private readonly IRepositoryItemsCollection<TResult> _internalCollection;
        /// <summary>
        /// Invariant: every value here is present in the internal collection. The converter is
        /// never called again for a key already held, so a result is not refreshed when its source
        /// item changes.
        /// </summary>
        private readonly Dictionary<TSource, TResult> _resultsBySource = new Dictionary<TSource, TResult>();

        public ConvertedRepositoryItemsCollection(
            IRepositoryItems<TSource> sourceItems,
            IRepositoryItemsConverter<TSource, TResult> converter,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        {
            _sourceItems = sourceItems;
            _converter = converter;
            _internalCollection = repositoryItemsCollectionFactory.Create<TResult>();

            // The listener is attached before the snapshot below is converted. An item reported
            // both by an event and by the snapshot is still converted only once, because Convert
            // skips it.
            _sourceItems.ItemsEvents.AddListener(this, true);
            // ToArray copies the source, so the conversion does not enumerate a collection that
            // may change during it.
            _internalCollection.AddRange(Convert(_sourceItems.ToArray()));
        }

        public IEnumerator<TResult> GetEnumerator()
        {
            return _internalCollection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int Count => _internalCollection.Count;

        /// <summary>
        /// This and the events below belong to the internal collection, so subscribers receive
        /// TResult items, never source items.
        /// </summary>
        public IEvent<IRepositoryItemsEventsListener<TResult>> ItemsEvents => _internalCollection.ItemsEvents;

        public IEvent<IRepositoryItemsChangedEventListener> ChangedEvent => _internalCollection.ChangedEvent;

        public event Action Cleared
        {
            add => _internalCollection.Cleared += value;
            remove => _internalCollection.Cleared -= value;
        }

        public event RepositoryItemsAddedEventHandler<TResult> ItemsAdded
        {
            add => _internalCollection.ItemsAdded += value;
            remove => _internalCollection.ItemsAdded -= value;
        }

        public event RepositoryItemsRemovedEventHandler<TResult> ItemsRemoved
        {
            add => _internalCollection.ItemsRemoved += value;
            remove => _internalCollection.ItemsRemoved -= value;
        }

        public event Action Changed
        {
            add => _internalCollection.Changed += value;
            remove => _internalCollection.Changed -= value;
        }

        void IRepositoryItemsEventsListener<TSource>.OnCollectionCleared()
        {
            // The map is emptied together with the results, so an item added again after a clear
            // is converted anew.
            _resultsBySource.Clear();
            _internalCollection.Clear();
        }

        void IRepositoryItemsEventsListener<TSource>.OnItemsAdded(IReadOnlyCollection<TSource> items)
        {
            _internalCollection.AddRange(Convert(items));
        }

        void IRepositoryItemsEventsListener<TSource>.OnItemsRemoved(IReadOnlyCollection<TSource> items)
        {
            // Source items that were never converted are skipped silently. All found results are
            // removed in one RemoveRange call.
            var removedResults = new List<TResult>();
            foreach (var item in items)
            {
                if (_resultsBySource.TryGetValue(item, out var result))
                {
                    _resultsBySource.Remove(item);
                    removedResults.Add(result);
                }
            }
            _internalCollection.RemoveRange(removedResults);
        }

        /// <summary>
        /// Source items already converted are skipped, so an item reported twice gives one result.
        /// </summary>
        private List<TResult> Convert(IEnumerable<TSource> items)
        {
            var results = new List<TResult>();
            foreach (var item in items)
            {
                if (_resultsBySource.ContainsKey(item))
                    continue;

                // The only place the converter runs. For a source of three new items, three
                // conversions happen and three results are added in one AddRange.
                var result = _converter.Convert(item);
                _resultsBySource.Add(item, result);
                results.Add(result);
            }
            return results;
        }

        public void Dispose()
        {
            // Only the source subscription ends; the results held stay readable but are no longer
            // updated.
            _sourceItems.ItemsEvents.RemoveListener(this);
        }
    }
}
