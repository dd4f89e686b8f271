/*
 * Returns popular symbol names as a string array, with ready status; the repository is disposable.
 */
using Common.Domain.Application.Ready;
using System;

namespace Common.Domain.CId.Watchlist
{
    public interface IPopularMarketsPerCountryRepository : IReadyStatusProvider, IDisposable
    {
        string[] GetSymbolNames();
    }
}
