/*
 * Mirrors the current broker's watchlists from the cloud service into a published repository
 * collection and a key-indexed dictionary. Whenever the connection is ready, at construction and
 * on each ready change, it fetches watchlists and orders together. The order provider then sets up
 * its order, both stores are rebuilt unless nothing changed, and IsReady is set. Create, update
 * and remove events from the connection patch both stores one item at a time, checking broker name
 * and version. Sort positions are recomputed through the order provider whenever the set of
 * watchlists or the order changes, and OrderChanged is raised each time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.Watchlist;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Parameters;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    [Export(InstanceKind.Single, typeof(IHubCloudWatchlistRepository))]
    public class HubCloudWatchlistRepository : RepositoryBase, IHubCloudWatchlistRepository
    {
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly IHubCloudWatchlistService _cloudWatchlistService;
        private readonly IHubCloudWatchlistOrderProvider _orderProvider;
        private readonly IServerParametersService _serverParametersService;
        private readonly IWatchlistHubCloudBinaryToDomainTranslator _watchlistBinaryToDomainTranslator;
        /// <summary>
        /// The lookup used by event handlers and the input that the order provider numbers. After a
        /// rebuild, it holds the same model instances as _watchlists.
        /// </summary>
        private readonly Dictionary<string, DynamicWatchlistModel> _watchlistDictionary = new Dictionary<string, DynamicWatchlistModel>();
        private readonly IRepositoryItemsCollection<IDynamicWatchlistModel> _watchlists;
        private readonly IHubCloudWatchlistsEqualer _watchlistsEqualer;

        public HubCloudWatchlistRepository(
            ICIdMainConnectionManager cIdMainConnectionManager,
            IHubCloudWatchlistService cloudWatchlistService,
            IWatchlistHubCloudBinaryToDomainTranslator watchlistBinaryToDomainTranslator,
            IHubCloudWatchlistOrderProvider orderProvider,
            IHubCloudWatchlistsEqualer watchlistsEqualer,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory,
            IServerParametersService serverParametersService)
            : base(cIdMainConnectionManager)
        {
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _cloudWatchlistService = cloudWatchlistService;
            _watchlistBinaryToDomainTranslator = watchlistBinaryToDomainTranslator;
            _orderProvider = orderProvider;
            _watchlistsEqualer = watchlistsEqualer;
            _serverParametersService = serverParametersService;

            _watchlists = repositoryItemsCollectionFactory.Create<IDynamicWatchlistModel>();
            _cIdMainConnectionManager.RegisterCallback<ProtoHubCloudCreateEvent>(OnCreateEventRaised);
            _cIdMainConnectionManager.RegisterCallback<ProtoHubCloudUpdateEvent>(OnUpdateEventRaised);
            _cIdMainConnectionManager.RegisterCallback<ProtoHubCloudRemoveEvent>(OnRemoveEventRaised);
            // Subscribes to order updates before the first fetch. A changed order then renumbers
            // the current models.
            _orderProvider.Updated += OnWatchlistOrderUpdated;
            // Called once directly because the connection may already be ready. After that it runs
            // again on every IsReadyChanged.
            UpdateWatchlists();
            _cIdMainConnectionManager.IsReadyChanged += UpdateWatchlists;
        }

        public IRepositoryItems<IDynamicWatchlistModel> Watchlists => _watchlists;

        public event Action OrderChanged;

        public event Action<IDynamicWatchlistModel> Updated;

        private void OnWatchlistOrderUpdated()
        {
            ArrangeWatchLists();
        }

        #region Event Processing

        private void OnRemoveEventRaised(ProtoHubCloudRemoveEvent removeEvent, string cmdId)
        {
            if (removeEvent.Type == ProtoHubCloudObjectType.Watchlist)
            {
                RemoveWatchList(removeEvent);
            }
        }

        private void RemoveWatchList(ProtoHubCloudRemoveEvent removeEvent)
        {
            // A remove event for an unknown key is ignored.
            if (!_watchlistDictionary.ContainsKey(removeEvent.Key))
            {
                return;
            }
            DynamicWatchlistModel dynamicWatchlistModelToRemove = _watchlistDictionary[removeEvent.Key];
            // A remove older than the held model is stale. With a held version of 4, LastVersion 3
            // is ignored and LastVersion 4 or higher removes the model.
            if (removeEvent.LastVersion < dynamicWatchlistModelToRemove.Version)
            {
                return;
            }
            _watchlistDictionary.Remove(removeEvent.Key);
            _watchlists.Remove(dynamicWatchlistModelToRemove);
            // Renumbers the remaining models and raises OrderChanged.
            ArrangeWatchLists();
        }

        private void OnUpdateEventRaised(ProtoHubCloudUpdateEvent updateEvent, string cmdId)
        {
            if (updateEvent.Type == ProtoHubCloudObjectType.Watchlist)
            {
                UpdateWatchList(updateEvent);
            }
        }

        private void CreateWatchList(ProtoHubCloudCreateEvent createEvent)
        {
            HubCloudWatchlist hubCloudWatchlist = _watchlistBinaryToDomainTranslator.ToDomain(createEvent.Key, createEvent.Version, createEvent.Data);
            // A create event is dropped if it cannot be translated or belongs to another broker.
            // Create events are not version-checked.
            if (hubCloudWatchlist == null)
            {
                return;
            }
            if (!Equals(hubCloudWatchlist.BrokerName, _serverParametersService.ImmutableSimplifiedBrokerName))
            {
                return;
            }
            var currentDynamicWatchlistModel = CreateWatchListModel(hubCloudWatchlist);
            // Dictionary.Add throws ArgumentException if the key is already present.
            _watchlistDictionary.Add(hubCloudWatchlist.Key, currentDynamicWatchlistModel);
            _watchlists.Add(currentDynamicWatchlistModel);
            ArrangeWatchLists();
        }

        private void UpdateWatchList(ProtoHubCloudUpdateEvent updateEvent)
        {
            DynamicWatchlistModel dynamicWatchlistModel;
            // The key must already be known and the version strictly newer. With a held version of
            // 4, version 4 is ignored and version 5 is applied.
            if (!_watchlistDictionary.TryGetValue(updateEvent.Key, out dynamicWatchlistModel) || updateEvent.Version <= dynamicWatchlistModel.Version)
            {
                return;
            }
            HubCloudWatchlist hubCloudWatchlist = _watchlistBinaryToDomainTranslator.ToDomain(updateEvent.Key, updateEvent.Version, updateEvent.Data);
            if (hubCloudWatchlist == null || !Equals(hubCloudWatchlist.BrokerName, _serverParametersService.ImmutableSimplifiedBrokerName))
            {
                return;
            }
            // The model is changed in place, so the collection sees the same instance. The set of
            // keys does not change, so there is no renumbering, only the Updated event.
            UpdateWatchList(dynamicWatchlistModel, hubCloudWatchlist);
            Updated?.Invoke(dynamicWatchlistModel);
        }

        private static void UpdateWatchList(DynamicWatchlistModel dynamicWatchlistModel, HubCloudWatchlist hubCloudWatchlist)
        {
            dynamicWatchlistModel.Name = hubCloudWatchlist.Name;
            // Symbols become null, not an empty array, when the translated watchlist has none.
            dynamicWatchlistModel.Symbols = hubCloudWatchlist.Symbols?.Select(item => item.SymbolName).ToArray();
            dynamicWatchlistModel.Version = hubCloudWatchlist.Version;
        }

        private void OnCreateEventRaised(ProtoHubCloudCreateEvent createEvent, string cmdId)
        {
            if (createEvent.Type == ProtoHubCloudObjectType.Watchlist)
            {
                CreateWatchList(createEvent);
            }
        }

        #endregion

        private void UpdateWatchlists()
        {
            // Does nothing while the connection is not ready. The next IsReadyChanged calls this
            // method again.
            if (!_cIdMainConnectionManager.IsReady)
            {
                return;
            }

            // Both requests are issued together and joined into one multi-promise.
            IPromise<ServerResult<IList<HubCloudWatchlist>>> watchlistAsyncPromise = _cloudWatchlistService.GetWatchList();
            IPromise<ServerResult<IList<HubCloudWatchlistOrder>>> watchlistOrderAsyncPromise = _cloudWatchlistService.GetWatchListOrder();
            MultiPromise<ServerResult> multiPromise = MultiPromise.CreateFrom(new IPromise<ServerResult>[]
            {
                watchlistAsyncPromise,
                watchlistOrderAsyncPromise
            });
            // Only a success handler is attached, so this method rebuilds nothing on any other
            // outcome.
            multiPromise.OnSuccess(OnWatchListsCompletelyReceived);
        }

        private void OnWatchListsCompletelyReceived(MultiPromiseResult<ServerResult> multiPromise)
        {
            // Each result is picked by its generic type, not by its position in the array.
            ServerResult<IList<HubCloudWatchlistOrder>> watchlistOrderResult = GetMultiPromiseResult<IList<HubCloudWatchlistOrder>>(multiPromise);
            ServerResult<IList<HubCloudWatchlist>> watchlistResult = GetMultiPromiseResult<IList<HubCloudWatchlist>>(multiPromise);
            // Setup may create an order on the server. Lists are rebuilt only after that finishes,
            // whatever its result, so sorting uses the final order. The received order is compared
            // with the current one before Setup replaces it.
            bool isSameOrder = _orderProvider.AreEqualTo(watchlistOrderResult.Result?.FirstOrDefault());
            _orderProvider.Setup(watchlistOrderResult.Result, watchlistResult.Result).OnCompleted(result =>
            {
                CreateWatchlistItemsIfDifferent(isSameOrder, watchlistResult);
                // Set after Setup completes and after any rebuild, whatever the Setup result.
                IsReady = true;
                return;
            });
        }

        private void CreateWatchlistItemsIfDifferent(bool isSameOrder, ServerResult<IList<HubCloudWatchlist>> watchlistResult)
        {
            // The rebuild is skipped only when the order is unchanged and the equaler finds the
            // collection matches the received list.
            if (isSameOrder &&
                _watchlistsEqualer.AreEqualTo(_watchlists, watchlistResult.Result))
            {
                return;
            }
            // The dictionary is refilled and numbered before the collection is refilled, so the
            // collection receives models that already have their SortOrder.
            ClearAndFillWatchListDictionary(watchlistResult);
            ArrangeWatchLists();
            ClearAndFillWatchListRepositoryItems();
        }

        private void ClearAndFillWatchListRepositoryItems()
        {
            _watchlists.Clear();
            _watchlists.AddRange(_watchlistDictionary.Values.ToArray());
        }

        private void ClearAndFillWatchListDictionary(ServerResult<IList<HubCloudWatchlist>> watchlistResult)
        {
            _watchlistDictionary.Clear();
            foreach (HubCloudWatchlist watchlist in watchlistResult.Result)
            {
                // A key repeated in the received list makes Dictionary.Add throw
                // ArgumentException.
                _watchlistDictionary.Add(watchlist.Key, CreateWatchListModel(watchlist));
            }
        }

        private static ServerResult<T> GetMultiPromiseResult<T>(MultiPromiseResult<ServerResult> serverAsyncResult) where T : class
        {
            // Single throws InvalidOperationException unless exactly one result is a
            // ServerResult<T>.
            return serverAsyncResult.Results.Single(result => result is ServerResult<T>) as ServerResult<T>;
        }

        private void ArrangeWatchLists()
        {
            // Sets SortOrder in place on the dictionary's models, which the published collection
            // shares.
            _orderProvider.FillWatchListsSortOrder(_watchlistDictionary);
            OrderChanged.Raise();
        }

        private static DynamicWatchlistModel CreateWatchListModel(HubCloudWatchlist watchlist)
        {
            return new DynamicWatchlistModel(watchlist.Key, watchlist.Id, watchlist.Version, watchlist.Name, watchlist.BrokerName,
                watchlist.Symbols?.Select(item => item.SymbolName).ToArray());
        }

        #region Overrides of RepositoryBase

        public override void Dispose()
        {
            // Removes the ready handler and the three event callbacks registered in the
            // constructor.
            _cIdMainConnectionManager.IsReadyChanged -= UpdateWatchlists;
            _cIdMainConnectionManager.UnregisterCallback<ProtoHubCloudCreateEvent>(OnCreateEventRaised);
            _cIdMainConnectionManager.UnregisterCallback<ProtoHubCloudUpdateEvent>(OnUpdateEventRaised);
            _cIdMainConnectionManager.UnregisterCallback<ProtoHubCloudRemoveEvent>(OnRemoveEventRaised);
            base.Dispose();
        }

        #endregion Overrides of RepositoryBase
    }
}
