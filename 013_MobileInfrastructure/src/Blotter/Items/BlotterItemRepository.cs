/*
 * Holds the blotter items shown to the user, a separate list of pending newly arrived items, and
 * flags for loading, readiness, pending updates and more history. The controller writes to it, and
 * view requests for refresh, updates or older history are raised back as events for the controller
 * to serve. A pushed item that matches one already held updates that item in place. Other items
 * wait in the pending list and set HasUpdates until ApplyUpdates merges and re-sorts them into the
 * shown list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Cid;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Sign.Items;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Core.Connection.Protobuf.CId;
using Mobile.Domain.Blotter;
using Mobile.Domain.Blotter.Events;
using Mobile.ViewModels.Blotter;

namespace Mobile.Infrastructure.Blotter.Items
{
    [Export(InstanceKind.Single, "Blotter",
        typeof(Domain.Blotter.IBlotterItemRepository), typeof(IWritableBlotterItemRepository))]
    public class BlotterItemRepository : ReadyStatusProviderBase, Domain.Blotter.IBlotterItemRepository, IWritableBlotterItemRepository
    {
        private readonly IBlotterItemEqualer _blotterItemEqualer;
        private readonly IAddNewBlotterItemsService _addNewBlotterItemsService;
        private readonly VariableValueSource<bool> _hasUpdates = new VariableValueSource<bool>(false);
        private readonly VariableValueSource<bool> _hasMoreHistory = new VariableValueSource<bool>(false);
        private readonly RepositoryItemsCollection<IBlotterItem> _items = new RepositoryItemsCollection<IBlotterItem>();
        /// <summary>
        /// Pending items not yet shown; ApplyUpdates and Reset clear this list.
        /// </summary>
        private readonly List<IBlotterItem> _newItems = new List<IBlotterItem>();

        public BlotterItemRepository(IBlotterItemEqualer blotterItemEqualer, IAddNewBlotterItemsService addNewBlotterItemsService)
        {
            _blotterItemEqualer = blotterItemEqualer;
            _addNewBlotterItemsService = addNewBlotterItemsService;
        }

        public event Action UpdatesRequested;
        public event MoreHistoryRequestedDelegate MoreHistoryRequested;
        public event Action RefreshRequested;
        public IValueSource<bool> HasUpdates => _hasUpdates;
        public IValueSource<bool> HasMoreHistory => _hasMoreHistory;

        /// <summary>
        /// Appends without sorting or duplicate checks.
        /// </summary>
        public void AddHistory(IBlotterItem[] items)
        {
            _items.AddRange(items);
        }

        public void ClearItems()
        {
            _items.Clear();
        }

        /// <summary>
        /// Full wipe used on refresh: it clears both lists and all flags, and raises
        /// IsLoadingChanged if loading was on.
        /// </summary>
        public void Reset()
        {
            SetIsLoading(false);
            SetIsReady(false);
            _items.Clear();
            _newItems.Clear();
            _hasUpdates.SetValue(false);
            _hasMoreHistory.SetValue(false);
        }

        public void AddUpdate(IBlotterItem addedOrUpdatedItem)
        {
            // Pending items are searched before shown ones. The first match found by the equaler
            // receives the update, and nothing is queued.
            foreach (IBlotterItem item in _newItems.Concat(_items))
            {
                if (_blotterItemEqualer.AreEqual(item, addedOrUpdatedItem))
                {
                    item.Update(addedOrUpdatedItem);
                    return;
                }
            }

            _newItems.Add(addedOrUpdatedItem);
            _hasUpdates.SetValue(true);
        }

        public void AddUpdates(IBlotterItem[] items)
        {
            foreach (IBlotterItem newItem in items)
            {
                AddUpdate(newItem);
            }
        }

        public void SetHasMoreHistory(bool value)
        {
            _hasMoreHistory.SetValue(value);
        }

        public void ApplyUpdates()
        {
            // With nothing pending, this returns early and the shown list is not rebuilt.
            if (_newItems.Count == 0)
                return;

            IBlotterItem[] oldItems = _items.ToArray();
            _items.Clear();
            // For example, held items with ids 10 and 8 plus a pending item with id 12 end up in
            // the order 12, 10, 8 under the blotter item comparer.
            IReadOnlyList<IBlotterItem> mergedAndSorted = _addNewBlotterItemsService.MergeAndSort(oldItems, _newItems);
            _items.AddRange(mergedAndSorted);
            _newItems.Clear();
            _hasUpdates.SetValue(false);
        }

        public void RequestUpdates()
        {
            ThreadAssert.IsMain();
            // The event is raised only while ready; the controller's handler also checks that the
            // loader is ready.
            if (IsReady)
                UpdatesRequested?.Raise();
        }

        public void RequestMoreHistory()
        {
            ThreadAssert.IsMain();
            if (!IsReady || !_hasMoreHistory.Value)
                return;

            // The smallest dynamic id held is sent as the paging point. Items without such an id
            // are ignored, and when no item has one, no request is made.
            long[] dynamicItemIds = _items.Select(i => i.DynamicAndNotUniqueId).ExceptNull().ToArray();

            if (dynamicItemIds.Length == 0)
                return;

            MoreHistoryRequested?.Invoke(dynamicItemIds.Min());
        }

        public void Refresh()
        {
            ThreadAssert.IsMain();
            RefreshRequested.Raise();
        }

        public bool IsLoading { get; private set; }
        public event Action IsLoadingChanged;
        public IRepositoryItems<IBlotterItem> Items => _items;

        public void SetIsReady(bool value)
        {
            IsReady = value;
        }

        public void SetIsLoading(bool value)
        {
            // IsLoadingChanged is raised only on an actual change; the error daemon clears its
            // error when this turns true.
            if (IsLoading == value)
                return;

            IsLoading = value;
            IsLoadingChanged.Raise();
        }
    }
}
