/*
 * Keeps a duplicate-free mirror of another repository item source. The constructor copies the
 * source's distinct items into an internal collection made by the factory, then listens to the
 * source's item events and replays clears, additions and removals on that copy with repeats
 * filtered out. Every public member and event forwards to the internal collection, so subscribers
 * see changes to the mirror and not to the source. Dispose stops listening and hands the source to
 * DisposeIfDisposable, so this object acts as the source's owner.
 */
namespace Common.Domain.Repositories.Collections
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Common.Domain.Application.Events;

    using Core.Framework.Extension.Extensions;

    public class DistinctRepositoryItemsCollection<T> : IDistinctRepositoryItemsCollection<T>, IRepositoryItemsEventsListener<T>
    {
        /// <summary>
        /// Holds the distinct copy; all reads, counts and events exposed by this class come from
        /// here.
        /// </summary>
        private readonly IRepositoryItemsCollection<T> _internalCollection;
        /// <summary>
        /// Kept only so Dispose can detach the listener and dispose the source.
        /// </summary>
        private readonly IRepositoryItems<T> _sourceItems;

        public DistinctRepositoryItemsCollection(IRepositoryItems<T> sourceItems, IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        {
            this._sourceItems = sourceItems;
            this._internalCollection = repositoryItemsCollectionFactory.Create(this._sourceItems.Distinct());
            // The items present now were copied above; later additions arrive through OnItemsAdded.
            this._sourceItems.ItemsEvents.AddListener(this, verifyListenerIsUnique: true);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this._internalCollection.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public int Count => this._internalCollection.Count;

        /// <summary>
        /// Listeners registered here are attached to the internal collection, so they receive the
        /// filtered batches and not the source's raw ones.
        /// </summary>
        public IEvent<IRepositoryItemsEventsListener<T>> ItemsEvents => this._internalCollection.ItemsEvents;

        public IEvent<IRepositoryItemsChangedEventListener> ChangedEvent => this._internalCollection.ChangedEvent;

        public event Action Cleared
        {
            add => this._internalCollection.Cleared += value;
            remove => this._internalCollection.Cleared -= value;
        }

        public event RepositoryItemsAddedEventHandler<T> ItemsAdded
        {
            add => this._internalCollection.ItemsAdded += value;
            remove => this._internalCollection.ItemsAdded -= value;
        }

        public event RepositoryItemsRemovedEventHandler<T> ItemsRemoved
        {
            add => this._internalCollection.ItemsRemoved += value;
            remove => this._internalCollection.ItemsRemoved -= value;
        }

        public event Action Changed
        {
            add => this._internalCollection.Changed += value;
            remove => this._internalCollection.Changed -= value;
        }

        public void OnCollectionCleared()
        {
            this._internalCollection.Clear();
        }

        public void OnItemsAdded(IReadOnlyCollection<T> items)
        {
            // Distinct drops repeats inside the batch, and the Contains check skips items already
            // mirrored; for a batch [a, a, b] with a already present, only b is added.
            var newItems = items.Distinct().Where(item => !this._internalCollection.Contains(item));
            this._internalCollection.AddRange(newItems);
        }

        public void OnItemsRemoved(IReadOnlyCollection<T> items)
        {
            // Each distinct item is passed once, so a batch that names the same item twice asks
            // for one removal.
            this._internalCollection.RemoveRange(items.Distinct());
        }

        public void Dispose()
        {
            this._sourceItems.ItemsEvents.RemoveListener(this);
            this._sourceItems.DisposeIfDisposable();
        }
    }
}
