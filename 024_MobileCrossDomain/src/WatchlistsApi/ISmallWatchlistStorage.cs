/*
 * Holds watchlists keyed by string: Initialize fills it from a sequence, Add and
 * AddPopularWatchlist insert single items, Remove drops one by key, and Invoke methods pair with
 * the events below.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Mobile.CrossDomain.WatchlistsApi
{
    public interface ISmallWatchlistStorage
    {
        IList<ISmallWatchlist> Items { get; }

        void Initialize(IEnumerable<ISmallWatchlist> smallWatchlists);

        /// <summary>
        /// Marked CanBeNull, so an unknown key may return null.
        /// </summary>
        [CanBeNull] ISmallWatchlist GetByKey(string key);

        void Add(ISmallWatchlist smallWatchlist);

        void AddPopularWatchlist(ISmallWatchlist smallWatchlist);

        void Remove(string key);
        
        void InvokeWatchlistAdded(string key);
        
        void InvokeWatchlistRemoved(string key);
        
        void InvokeWatchlistRenamed(string key);
        
        void InvokeWatchlistSymbolAdded (string key, string symbolName);
        
        void InvokeWatchlistSymbolRemoved (string key, string symbolName);

        /// <summary>
        /// These events pass the watchlist object, and the symbol events also pass the symbol name,
        /// while the Invoke methods take only a key and, for symbol changes, the symbol name.
        /// </summary>
        event Action<ISmallWatchlist> WatchlistAdded;
        event Action<ISmallWatchlist> WatchlistRemoved;
        event Action<ISmallWatchlist> WatchlistRenamed;
        event Action<ISmallWatchlist, string> WatchlistSymbolAdded;
        event Action<ISmallWatchlist, string> WatchlistSymbolRemoved;
    }
}
