/*
 * Declares one void operation that takes a mutable list of watchlist orders and a string key.
 */
using System.Collections.Generic;
using Common.Domain.CId.Watchlist;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    public interface IHubCloudWatchlistOrderCleaner
    {
        void Clean(IList<HubCloudWatchlistOrder> watchlistOrderList, string validOrderKey);
    }
}
