/*
 * Builds the search filters for cloud watchlist queries: a single item pairing the "brokerName"
 * key with the current simplified broker name.
 */
using System.Collections.Generic;
using Common.Domain.CId.Watchlist;
using Common.Domain.Parameters;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    [Export(InstanceKind.Single, typeof(IHubCloudWatchlistSearchFiltersProvider))]
    public class HubCloudWatchlistSearchFiltersProvider : IHubCloudWatchlistSearchFiltersProvider
    {
        private const string BrokerNameKey = "brokerName";
        private readonly IServerParametersService _serverParametersService;

        public HubCloudWatchlistSearchFiltersProvider(IServerParametersService serverParametersService)
        {
            _serverParametersService = serverParametersService;
        }

        /// <summary>
        /// An iterator, so the broker name is read each time the result is enumerated, not when the
        /// method is called.
        /// </summary>
        public IEnumerable<HubCloudSearchItem> SearchByCurrentBrokerName()
        {
            yield return new HubCloudSearchItem(BrokerNameKey, _serverParametersService.ImmutableSimplifiedBrokerName);
        }
    }
}
