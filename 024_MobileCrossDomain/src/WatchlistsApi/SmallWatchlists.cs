/*
 * Adapts the watchlist storage to the public watchlists collection. The constructor attaches five
 * handlers to storage events. Each handler re-raises the matching public event inside the safe
 * execute service, labelled with a name string. Enumeration and indexing read the storage's Items
 * directly, so results follow the storage's current contents. Dispose detaches the same five
 * handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using dorlaTor.API;
using Core.Framework.Extension.Extensions;

namespace Mobile.CrossDomain.WatchlistsApi
{
    internal sealed class SmallWatchlists : ISmallWatchlists
    {
        private readonly ISmallWatchlistStorage _smallWatchlistStorage;
        private readonly ISafeExecuteService _safeExecuteService;

        internal SmallWatchlists(ISmallWatchlistStorage smallWatchlistStorage, ISafeExecuteService safeExecuteService)
        {
            _smallWatchlistStorage = smallWatchlistStorage;
            _safeExecuteService = safeExecuteService;

            // These subscriptions keep this object referenced by the storage until Dispose removes
            // them.
            _smallWatchlistStorage.WatchlistAdded += OnWatchlistAdded;
            _smallWatchlistStorage.WatchlistRemoved += OnWatchlistRemoved;
            _smallWatchlistStorage.WatchlistRenamed += OnWatchlistRenamed;
            _smallWatchlistStorage.WatchlistSymbolAdded += OnWatchlistSymbolAdded;
            _smallWatchlistStorage.WatchlistSymbolRemoved += OnWatchlistSymbolRemoved;
        }

        public event Action<WatchlistAddedEventArgs> Added;
        public event Action<WatchlistRemovedEventArgs> Removed;
        public event Action<WatchlistSymbolAddedEventArgs> WatchlistSymbolAdded;
        public event Action<WatchlistSymbolRemovedEventArgs> WatchlistSymbolRemoved;
        public event Action<WatchlistRenamedEventArgs> WatchlistRenamed;

        /// <summary>
        /// Each handler wraps the raise in a lambda so the safe execute service runs subscriber
        /// code. It passes a label used to name the operation.
        /// </summary>
        private void OnWatchlistSymbolRemoved(ISmallWatchlist watchlist, string symbolName)
        {
            // For example, the label built here is "Watchlists.WatchlistSymbolRemoved".
            _safeExecuteService.Execute(nameof(Watchlists) + "." + nameof(WatchlistSymbolRemoved),
                () => WatchlistSymbolRemoved.Raise(new WatchlistSymbolRemovedEventArgs(watchlist, symbolName)));
        }

        private void OnWatchlistSymbolAdded(ISmallWatchlist watchlist, string symbolName)
        {
            _safeExecuteService.Execute(nameof(Watchlists) + "." + nameof(WatchlistSymbolAdded),
                () => WatchlistSymbolAdded.Raise(new WatchlistSymbolAddedEventArgs(watchlist, symbolName)));
        }

        private void OnWatchlistRenamed(ISmallWatchlist watchlist)
        {
            _safeExecuteService.Execute(nameof(Watchlists) + "." + nameof(WatchlistRenamed), () => WatchlistRenamed.Raise(new WatchlistRenamedEventArgs(watchlist)));
        }

        private void OnWatchlistRemoved(ISmallWatchlist watchlist)
        {
            // The event is named Removed, so the label uses the literal "WatchlistRemoved"; the
            // result is "Watchlists.WatchlistRemoved".
            _safeExecuteService.Execute(nameof(Watchlists) + "." + "WatchlistRemoved", () => Removed.Raise(new WatchlistRemovedEventArgs(watchlist)));
        }

        private void OnWatchlistAdded(ISmallWatchlist watchlist)
        {
            // As with Removed, the literal gives "Watchlists.WatchlistAdded" rather than the
            // event's own name.
            _safeExecuteService.Execute(nameof(Watchlists) + "." + "WatchlistAdded", () => Added.Raise(new WatchlistAddedEventArgs(watchlist)));
        }

        /// <summary>
        /// Returns the storage's enumerator directly, with no snapshot taken in this class.
        /// </summary>
        public IEnumerator<global::dorlaTor.API.Watchlist> GetEnumerator()
        {
            return _smallWatchlistStorage.Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Reads straight from the storage. An index outside the range gets whatever error the
        /// storage's Items gives.
        /// </summary>
        public global::dorlaTor.API.Watchlist this[int index] => _smallWatchlistStorage.Items[index];
        
        /// <summary>
        /// Only detaches handlers. The storage is created and held by the provider, not by this
        /// class.
        /// </summary>
        public void Dispose()
        {
            _smallWatchlistStorage.WatchlistAdded -= OnWatchlistAdded;
            _smallWatchlistStorage.WatchlistRemoved -= OnWatchlistRemoved;
            _smallWatchlistStorage.WatchlistRenamed -= OnWatchlistRenamed;
            _smallWatchlistStorage.WatchlistSymbolAdded -= OnWatchlistSymbolAdded;
            _smallWatchlistStorage.WatchlistSymbolRemoved -= OnWatchlistSymbolRemoved;
        }
    }
}
