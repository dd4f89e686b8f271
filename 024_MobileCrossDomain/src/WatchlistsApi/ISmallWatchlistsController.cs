using System;

namespace Mobile.CrossDomain.WatchlistsApi
{
    /// <summary>
    /// Applies the host's watchlist changes to the storage while it lives.
    /// </summary>
    public interface ISmallWatchlistsController : IDisposable
    {
    }
}
