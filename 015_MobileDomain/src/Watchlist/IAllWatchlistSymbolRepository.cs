/*
 * Disposable source of all watchlist symbols, fetched asynchronously with a cancellation token,
 * plus a parameterless Changed event for subscribers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Watchlist
{
    public interface IAllWatchlistSymbolRepository:IDisposable
    {
        Task<IReadOnlyCollection<ISymbol>> TryGetSymbolsAsync(IPublicCancellationToken cancellationToken);
        event Action Changed;
    }
}
