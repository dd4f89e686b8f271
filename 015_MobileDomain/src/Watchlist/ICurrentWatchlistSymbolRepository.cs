/*
 * Repository of the current watchlist's symbol wrappers that reports loading status and raises an
 * event when symbol order changes.
 */
using System;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;

namespace Mobile.Domain.Watchlist
{
    public interface ICurrentWatchlistSymbolRepository : ILoadingStatusProvider
    {
        IRepositoryItemsCollection<IWatchlistSymbolWrapper> Items { get; }
        event Action SymbolsOrderChanged;
    }
}
