/*
 * Declares one parameterless query that returns a sequence of search items.
 */
using System.Collections.Generic;
using Common.Domain.CId.Watchlist;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    public interface IHubCloudWatchlistSearchFiltersProvider
    {
        IEnumerable<HubCloudSearchItem> SearchByCurrentBrokerName();
    }
}
