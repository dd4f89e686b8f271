/*
 * Watchlist provider that is also IDisposable, so its holder can release it.
 */
using System;
using dorlaTor.API.Internals;

namespace Mobile.CrossDomain.WatchlistsApi
{
    public interface ISmallWatchlistProvider : IWatchlistProvider, IDisposable
    {
    }
}
