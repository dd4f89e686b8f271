/*
 * Keeps two source lists, user and popular, and a merged list rebuilt from them after every
 * change. Items therefore always shows user watchlists before popular ones, no matter when each
 * arrived. Lookups and all five announcements read only the merged list, so an event fires only
 * for a key stored at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Extensions;

namespace Mobile.CrossDomain.WatchlistsApi
{
    /// <summary>
    /// The watchlists in the order the host lists them: the user's own first, then the popular
    /// ones. Changes are made first and announced separately through the Invoke methods.
    /// </summary>
    public class SmallWatchlistStorage : ISmallWatchlistStorage
    {
        private readonly List<ISmallWatchlist> _userWatchlists = new List<ISmallWatchlist>();
        private readonly List<ISmallWatchlist> _popularWatchlists = new List<ISmallWatchlist>();
        /// <summary>
        /// Handed out directly through Items, so edits made through it never reach the two source
        /// lists and vanish at the next rebuild.
        /// </summary>
        private readonly List<ISmallWatchlist> _items = new List<ISmallWatchlist>();

        public IList<ISmallWatchlist> Items => _items;

        public event Action<ISmallWatchlist> WatchlistAdded;
        public event Action<ISmallWatchlist> WatchlistRemoved;
        public event Action<ISmallWatchlist> WatchlistRenamed;
        public event Action<ISmallWatchlist, string> WatchlistSymbolAdded;
        public event Action<ISmallWatchlist, string> WatchlistSymbolRemoved;

        /// <summary>
        /// Puts every given watchlist in the user list and drops all popular ones. A null argument
        /// throws from AddRange after both lists have already been cleared.
        /// </summary>
        public void Initialize(IEnumerable<ISmallWatchlist> smallWatchlists)
        {
            _userWatchlists.Clear();
            _popularWatchlists.Clear();
            _userWatchlists.AddRange(smallWatchlists);
            RebuildItems();
        }

        public ISmallWatchlist GetByKey(string key)
        {
            // Returns the first match in merged order, so for a key in both lists the user entry
            // wins; returns null when none matches.
            return _items.FirstOrDefault(watchlist => watchlist.Key == key);
        }

        /// <summary>
        /// There is no duplicate check: adding an existing key keeps both entries, and lookups see
        /// only the earlier one.
        /// </summary>
        public void Add(ISmallWatchlist smallWatchlist)
        {
            _userWatchlists.Add(smallWatchlist);
            RebuildItems();
        }

        public void AddPopularWatchlist(ISmallWatchlist smallWatchlist)
        {
            _popularWatchlists.Add(smallWatchlist);
            RebuildItems();
        }

        /// <summary>
        /// Removes every entry with the key from both lists; an unknown key changes nothing but
        /// still triggers a rebuild.
        /// </summary>
        public void Remove(string key)
        {
            _userWatchlists.RemoveAll(watchlist => watchlist.Key == key);
            _popularWatchlists.RemoveAll(watchlist => watchlist.Key == key);
            RebuildItems();
        }

        public void InvokeWatchlistAdded(string key)
        {
            RaiseIfFound(key, watchlist => WatchlistAdded.Raise(watchlist));
        }

        /// <summary>
        /// Raises only for a watchlist still stored, so a removal is announced before Remove.
        /// </summary>
        public void InvokeWatchlistRemoved(string key)
        {
            RaiseIfFound(key, watchlist => WatchlistRemoved.Raise(watchlist));
        }

        public void InvokeWatchlistRenamed(string key)
        {
            RaiseIfFound(key, watchlist => WatchlistRenamed.Raise(watchlist));
        }

        public void InvokeWatchlistSymbolAdded(string key, string symbolName)
        {
            RaiseIfFound(key, watchlist => WatchlistSymbolAdded.Raise(watchlist, symbolName));
        }

        public void InvokeWatchlistSymbolRemoved(string key, string symbolName)
        {
            RaiseIfFound(key, watchlist => WatchlistSymbolRemoved.Raise(watchlist, symbolName));
        }

        private void RaiseIfFound(string key, Action<ISmallWatchlist> raise)
        {
            var watchlist = GetByKey(key);
            if (watchlist != null)
            {
                raise(watchlist);
            }
        }

        /// <summary>
        /// Copies everything each time: adding one popular watchlist to 3 user and 2 popular ones
        /// clears and refills 6 items.
        /// </summary>
        private void RebuildItems()
        {
            _items.Clear();
            _items.AddRange(_userWatchlists);
            _items.AddRange(_popularWatchlists);
        }
    }
}
