/*
 * Declares a boolean comparison between a sequence of dynamic watchlist models and a sequence of
 * watchlists.
 */
using System.Collections.Generic;
using Common.Domain.CId.Watchlist;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    public interface IHubCloudWatchlistsEqualer
    {
        bool AreEqualTo(IEnumerable<IDynamicWatchlistModel> source, IEnumerable<HubCloudWatchlist> target);
    }
}
