using System;
using System.Collections.Generic;

namespace dorlaTor.API
{
    /// <summary>
    /// The user's watchlists, with events for every change made to them.
    /// </summary>
    public interface Watchlists : IEnumerable<Watchlist>
    {
        Watchlist this[int index] { get; }

        event Action<WatchlistAddedEventArgs> Added;

        event Action<WatchlistRemovedEventArgs> Removed;

        event Action<WatchlistSymbolAddedEventArgs> WatchlistSymbolAdded;

        event Action<WatchlistSymbolRemovedEventArgs> WatchlistSymbolRemoved;

        event Action<WatchlistRenamedEventArgs> WatchlistRenamed;
    }
}
