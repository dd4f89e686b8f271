/*
 * Watchlists contract that is also IDisposable, so its holder can release it.
 */
using System;
using dorlaTor.API;

namespace Mobile.CrossDomain.WatchlistsApi
{
    public interface ISmallWatchlists : Watchlists, IDisposable
    {
    }
}
