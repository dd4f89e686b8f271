/*
 * Keeps a repository's items in a dictionary and reloads them from an item source whenever the
 * readiness provider says loading is possible. It coordinates the load with a pump source for live
 * items. The pump is suspended during a refresh and activated once a load completes, so live items
 * queue until the bulk load is in. Each load gets its own cancellation token source, and starting
 * a new load cancels the previous one. The public members assert the main thread.
 */
using Common.Domain;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Dictionary;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using System;
using System.Linq;
using System.Threading;

namespace Common.Infrastructure.Server.Repositories
{
    public partial class RepositoryItemsContainer<TDomainObject> : ReadyStatusProviderBase, IRepositoryItemsContainer<TDomainObject>
        where TDomainObject : IDomainObjectWithId
    {
        private readonly ICancellationTokenSourceFactory _cancellationTokenSourceFactory;
        private readonly IRepositoryDomainObjectsDictionary<TDomainObject> _items;
        private readonly IFrontendItemSource<TDomainObject> _itemSource;
        private readonly IFrontendPumpSource<TDomainObject> _pumpSource;
        private readonly IDomainObjectsReadyToLoadProvider<TDomainObject> _readyToLoadProvider;
        /// <summary>
        /// Belongs to the current load only. It is replaced on every LoadItems call and cancelled
        /// when loading stops.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        private bool _isLoading;
        
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger($"{nameof(RepositoryItemsContainer<TDomainObject>)}<{typeof(TDomainObject)}>");

        public RepositoryItemsContainer(IFrontendItemSource<TDomainObject> itemSource, IFrontendPumpSource<TDomainObject> pumpSource,
            IDomainObjectsReadyToLoadProvider<TDomainObject> readyToLoadProvider, IRepositoryDomainObjectsDictionaryFactory repositoryDomainObjectsDictionaryFactory,
            ICancellationTokenSourceFactory cancellationTokenSourceFactory)
        {
            ThreadAssert.IsMain();

            _itemSource = itemSource;
            _pumpSource = pumpSource;
            _readyToLoadProvider = readyToLoadProvider;
            _cancellationTokenSourceFactory = cancellationTokenSourceFactory;
            _items = repositoryDomainObjectsDictionaryFactory.Create<TDomainObject>();

            _readyToLoadProvider.Ready += OnReadyToLoad;
            _readyToLoadProvider.NotReady += OnNotReadyToLoad;

            _pumpSource.Received += OnItemReceivedFromPump;

            // If the provider is already ready, the load starts immediately. Otherwise it waits
            // for the Ready event.
            if (_readyToLoadProvider.IsReady)
            {
                LoadItems();
            }
        }

        public event Action IsLoadingChanged;

        public IRepositoryItems<TDomainObject> Items => _items;

        public bool IsLoading
        {
            get =>  _isLoading;
            private set
            {
                // The event is raised only on an actual change, so repeated sets do not notify
                // twice.
                if (_isLoading == value)
                {
                    return;
                }

                _isLoading = value;
                IsLoadingChanged.Raise();
            }
        }

        public void Refresh()
        {
            ThreadAssert.IsMain();

            IsReady = false;
            _items.Clear();
            // The source cache is cleared even when loading cannot start now, so the next load
            // fetches fresh data.
            _itemSource.ClearCacheForCurrentAccount();

            // When not ready, the reload is left to the Ready event, which triggers OnReadyToLoad.
            if (!_readyToLoadProvider.IsReady)
            {
                return;
            }

            // Suspending the pump queues live items until OnItemsLoaded activates it again.
            _pumpSource.Suspend();

            LoadItems();
        }

        public TDomainObject TryGetItemById(long itemId)
        {
            ThreadAssert.IsMain();
            
            return _items.TryGetValue(itemId, out var domainObject) ? domainObject : default;
        }

        public event Action<TDomainObject> Received;

        private void OnNotReadyToLoad()
        {
            IsReady = false;

            // Only an in-flight load is cancelled. IsLoading itself is not reset here.
            if (IsLoading)
            {
                CancelTokenIfNeeded();
            }
        }

        private void OnItemsLoaded(TDomainObject[] items)
        {
            _logger.Info("Items loaded. Count = {0}", items.Length);

            IsLoading = false;

            // Items already present win over loaded ones with the same Id. For example, existing
            // {1} and loaded {1,2} adds only 2. A warning with the stack trace records that the
            // merge happened.
            if (_items.Any())
            {
                var newItems = items.Where(ty => !_items.ContainsKey(ty.Id)).ToArray();
                _items.AddRange(newItems);
                _logger.Warn("_items were not empty, merging. _items.Count = {0}. items.Count = {1}. newItems.Count = {2}", _items.Count, items.Length, newItems.Length);
                _logger.Warn(Environment.StackTrace);
            }
            else
            {
                _items.AddRange(items);
                
            }

            // The pump is activated only after the loaded items are in the dictionary, so queued
            // live items follow the bulk data.
            _pumpSource.Activate();

            IsReady = true;
        }

        private void OnReadyToLoad()
        {
            // Stale items are cleared first, because OnItemsLoaded merges into any items that
            // remain.
            _items.Clear();
            LoadItems();
        }

        private void LoadItems()
        {
            _logger.Info("Started loading");
            
            // Cancelling the previous token means a superseded load cannot deliver its items into
            // this container.
            CancelTokenIfNeeded();

            _cancellationTokenSource = _cancellationTokenSourceFactory.Create();

            _itemSource.LoadAsync(_cancellationTokenSource.Token)
                .OnSuccess(result => OnItemsLoaded(result.Value))
                .OnFailure(OnItemsLoadingFailed);

            IsLoading = true;
        }

        private static void OnItemsLoadingFailed(ValuePromiseResult<TDomainObject[]> valuePromiseResult)
        {
            // A failure is only logged. IsReady stays false and the items stay as they were.
            _logger.Info($"Items loading failed with result: {valuePromiseResult?.Value}");
        }

        private void CancelTokenIfNeeded()
        {
            // The check skips a source that was never created or is already cancelled, so
            // CancelAndDispose runs at most once per source.
            if (_cancellationTokenSource == null || _cancellationTokenSource.IsCancellationRequested)
            {
                return;
            }

            _cancellationTokenSource.CancelAndDispose();
        }

        public void Dispose()
        {
            _readyToLoadProvider.Ready -= OnReadyToLoad;
            _readyToLoadProvider.NotReady -= OnNotReadyToLoad;
            _pumpSource.Received -= OnItemReceivedFromPump;
            // The container disposes the pump source it was given, so the pump must not be shared
            // with another owner.
            _pumpSource.Dispose();
            CancelTokenIfNeeded();
        }
    }
}
