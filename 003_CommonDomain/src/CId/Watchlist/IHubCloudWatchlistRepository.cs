/*
 * Holds dynamic watchlists as repository items, with extended ready status and disposal.
 * OrderChanged reports reordering, and Updated passes the watchlist that changed.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;
using System;

namespace Common.Domain.CId.Watchlist
{
    public interface IHubCloudWatchlistRepository : IReadyStatusProviderExtended, IDisposable
    {
        IRepositoryItems<IDynamicWatchlistModel> Watchlists { get; }
        event Action OrderChanged;
        event Action<IDynamicWatchlistModel> Updated;
    }
}
