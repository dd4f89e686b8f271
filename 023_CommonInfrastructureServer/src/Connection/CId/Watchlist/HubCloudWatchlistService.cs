/*
 * Exposes search, create, update and delete calls for watchlists and watchlist orders against the
 * hub cloud, each returning a promise. Every public method builds a new action object from the
 * shared collaborators and returns the promise from its Begin call, so the service itself keeps no
 * per-request state. Searches are filtered by the items the filters provider returns for the
 * current broker name, and a translator turns the results into domain lists. Creates and updates
 * go through the crud translator to yield an object version. Deletes need only the connection
 * manager, a request creator and the object.
 */
using Common.Domain.CId.Authentication;
using Common.Domain.CId.Watchlist;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Connection.CId.HubCloudRequestCreator;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Core.Container.Attributes;
using System.Collections.Generic;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    /// <summary>
    /// Exported as a single instance, so the request creators built in the constructor serve every
    /// call made through the container.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IHubCloudWatchlistService))]
    public class HubCloudWatchlistService : IHubCloudWatchlistService
    {
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly IHubCloudCrudTranslator _crudTranslator;
        private readonly IHubCloudWatchlistSearchFiltersProvider _searchFiltersProvider;
        private readonly IHubCloudRequestCreator<HubCloudWatchlistOrder> _watchlistOrderRequestCreator;
        private readonly IHubCloudRequestCreator<HubCloudWatchlist> _watchlistRequestCreator;
        private readonly IWatchlistSearchOrderResponseToDomainTranslator _watchlistSearchOrderResponseToDomainTranslator;
        private readonly IWatchlistSearchResponseToDomainTranslator _watchlistSearchResponseToDomainTranslator;

        public HubCloudWatchlistService(ICIdMainConnectionManager cIdMainConnectionManager,
            IWatchlistSearchOrderResponseToDomainTranslator watchlistSearchOrderResponseToDomainTranslator,
            IWatchlistSearchResponseToDomainTranslator watchlistSearchResponseToDomainTranslator,
            IHubCloudRequestCreatorFactory<HubCloudWatchlistOrder> watchlistOrderRequestCreatorFactory,
            IHubCloudRequestCreatorFactory<HubCloudWatchlist> watchlistRequestCreatorFactory,
            IHubCloudCrudTranslator crudTranslator,
            IHubCloudWatchlistSearchFiltersProvider searchFiltersProvider)
        {
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _watchlistSearchOrderResponseToDomainTranslator = watchlistSearchOrderResponseToDomainTranslator;
            _watchlistSearchResponseToDomainTranslator = watchlistSearchResponseToDomainTranslator;
            _crudTranslator = crudTranslator;
            _searchFiltersProvider = searchFiltersProvider;
            // Each factory is called once here. All watchlist operations then share one creator,
            // and all order operations share the other.
            _watchlistOrderRequestCreator = watchlistOrderRequestCreatorFactory.Create();
            _watchlistRequestCreator = watchlistRequestCreatorFactory.Create();
        }


        /// <summary>
        /// The filters are fetched from the provider on every call rather than cached, so each
        /// search uses whatever the provider returns at that moment.
        /// </summary>
        public IPromise<ServerResult<IList<HubCloudWatchlistOrder>>> GetWatchListOrder()
        {
            return new SearchHubCloudWatchlistOrderAction(
                _cIdMainConnectionManager,
                _watchlistSearchOrderResponseToDomainTranslator,
                _watchlistOrderRequestCreator,
                _searchFiltersProvider.SearchByCurrentBrokerName()
            ).Begin();
        }

        public IPromise<ServerResult<IList<HubCloudWatchlist>>> GetWatchList()
        {
            return new SearchHubCloudWatchlistAction(
                _cIdMainConnectionManager,
                _watchlistSearchResponseToDomainTranslator,
                _watchlistRequestCreator,
                _searchFiltersProvider.SearchByCurrentBrokerName()
            ).Begin();
        }

        /// <summary>
        /// Create and update pass the whole object to the request creator, and the crud translator
        /// maps the reply to a HubCloudObjectVersion.
        /// </summary>
        public IPromise<ServerResult<HubCloudObjectVersion>> CreateWatchList(HubCloudWatchlist watchlist)
        {
            return new CreateHubCloudWatchlistAction(
                _cIdMainConnectionManager,
                _crudTranslator,
                _watchlistRequestCreator,
                watchlist
            ).Begin();
        }

        public IPromise<ServerResult<HubCloudObjectVersion>> CreateWatchListOrder(HubCloudWatchlistOrder watchlistOrder)
        {
            return new CreateHubCloudWatchlistOrderAction(
                _cIdMainConnectionManager,
                _crudTranslator,
                _watchlistOrderRequestCreator,
                watchlistOrder
            ).Begin();
        }

        public IPromise<ServerResult<HubCloudObjectVersion>> UpdateWatchList(HubCloudWatchlist watchlist)
        {
            return new UpdateHubCloudWatchlistAction(
                _cIdMainConnectionManager,
                _crudTranslator,
                _watchlistRequestCreator,
                watchlist
            ).Begin();
        }

        public IPromise<ServerResult<HubCloudObjectVersion>> UpdateWatchListOrder(HubCloudWatchlistOrder watchlistOrder)
        {
            return new UpdateHubCloudWatchlistOrderAction(
                _cIdMainConnectionManager,
                _crudTranslator,
                _watchlistOrderRequestCreator,
                watchlistOrder
            ).Begin();
        }

        /// <summary>
        /// Deletes take only a HubCloudObject and no translator, so the promise resolves to a
        /// non-generic ServerResult that carries no version.
        /// </summary>
        public IPromise<ServerResult> RemoveWatchListOrder(HubCloudObject watchlistOrder)
        {
            return new DeleteHubCloudWatchlistOrderAction(
                _cIdMainConnectionManager,
                _watchlistOrderRequestCreator,
                watchlistOrder
            ).Begin();
        }

        /// <summary>
        /// Same shape as RemoveWatchListOrder, but the request goes through the watchlist creator
        /// instead of the order creator.
        /// </summary>
        public IPromise<ServerResult> RemoveWatchList(HubCloudObject watchlist)
        {
            return new DeleteHubCloudWatchlistAction(
                _cIdMainConnectionManager,
                _watchlistRequestCreator,
                watchlist
            ).Begin();
        }
    }
}
