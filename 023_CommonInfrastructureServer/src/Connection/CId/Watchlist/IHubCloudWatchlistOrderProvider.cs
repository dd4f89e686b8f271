/*
 * Declares a provider that a promise-returning Setup call prepares from order and watchlist lists.
 * The provider exposes the current order, compares it with another order, and fills a string-keyed
 * dictionary of watchlist models. The Updated event carries no arguments, so subscribers have to
 * read any new state back through WatchlistOrder.
 */
using System;
using System.Collections.Generic;
using Common.Domain.CId.Watchlist;
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    public interface  IHubCloudWatchlistOrderProvider
    {
        event  Action Updated;
        IPromise<PromiseResult> Setup(
            IList<HubCloudWatchlistOrder> watchlistOrderList,
            IList<HubCloudWatchlist> watchlists);
        void FillWatchListsSortOrder(IDictionary<string, DynamicWatchlistModel> watchlistModels);
        HubCloudWatchlistOrder WatchlistOrder { get; }
        bool AreEqualTo(HubCloudWatchlistOrder hubCloudWatchlistOrder);
    }
}
