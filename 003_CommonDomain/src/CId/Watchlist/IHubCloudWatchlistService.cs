/*
 * Talks to the server about watchlists and their order. Every call returns a promise of
 * ServerResult. Create and update calls carry back a HubCloudObjectVersion, while remove calls
 * take a HubCloudObject and return a plain ServerResult.
 */
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using System.Collections.Generic;

namespace Common.Domain.CId.Watchlist
{
    public interface IHubCloudWatchlistService
    {
        /// <summary>
        /// Order and watchlists are fetched separately, each as a list.
        /// </summary>
        IPromise<ServerResult<IList<HubCloudWatchlistOrder>>> GetWatchListOrder();
        IPromise<ServerResult<IList<HubCloudWatchlist>>> GetWatchList();
        IPromise<ServerResult<HubCloudObjectVersion>> CreateWatchList(HubCloudWatchlist watchlist);
        IPromise<ServerResult<HubCloudObjectVersion>> CreateWatchListOrder(HubCloudWatchlistOrder watchlistOrder);
        IPromise<ServerResult<HubCloudObjectVersion>> UpdateWatchList(HubCloudWatchlist watchlist);
        IPromise<ServerResult<HubCloudObjectVersion>> UpdateWatchListOrder(HubCloudWatchlistOrder watchlistOrder);
        IPromise<ServerResult> RemoveWatchListOrder(HubCloudObject watchlistOrder);
        IPromise<ServerResult> RemoveWatchList(HubCloudObject watchlist);
    }
}
