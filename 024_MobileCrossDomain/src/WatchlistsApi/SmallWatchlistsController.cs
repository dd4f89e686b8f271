/*
 * Listens to five host messages through the handling strategy from construction until Dispose, and
 * turns each into a storage change followed by the matching storage event. An addition is
 * translated into a new watchlist, while rename and symbol changes mutate the object the storage
 * already holds, so handlers read the new state from the event argument. Messages for keys the
 * storage lacks are dropped, except removal, which still calls Remove.
 */
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages.WatchlistApi;

namespace Mobile.CrossDomain.WatchlistsApi
{
    /// <summary>
    /// Applies the host's watchlist changes to the storage, then announces each one. A removed
    /// watchlist is announced before it leaves the storage, so its handlers still get it.
    /// </summary>
    public class SmallWatchlistsController : ISmallWatchlistsController
    {
        private readonly IMessageHandlingStrategy _messageHandlingStrategy;
        private readonly ISmallWatchlistStorage _storage;
        private readonly ISmallWatchlistTranslator _translator;

        public SmallWatchlistsController(IMessageHandlingStrategy messageHandlingStrategy, ISmallWatchlistStorage storage, ISmallWatchlistTranslator translator)
        {
            _messageHandlingStrategy = messageHandlingStrategy;
            _storage = storage;
            _translator = translator;

            // Dispose passes the same method groups to Unsubscribe, which matches because
            // delegates to the same method on the same instance compare equal.
            _messageHandlingStrategy.Subscribe<WatchlistAddedDataMessage>(OnWatchlistAdded);
            _messageHandlingStrategy.Subscribe<WatchlistRemovedDataMessage>(OnWatchlistRemoved);
            _messageHandlingStrategy.Subscribe<WatchlistRenamedDataMessage>(OnWatchlistRenamed);
            _messageHandlingStrategy.Subscribe<WatchlistSymbolAddedDataMessage>(OnWatchlistSymbolAdded);
            _messageHandlingStrategy.Subscribe<WatchlistSymbolRemovedDataMessage>(OnWatchlistSymbolRemoved);
        }

        private void OnWatchlistAdded(WatchlistAddedDataMessage message)
        {
            // The event uses the translated watchlist's own Key. If that key was already a user
            // watchlist, lookup returns the older entry, so the event carries that one.
            var watchlist = _translator.Translate(message.WatchlistData);
            _storage.Add(watchlist);
            _storage.InvokeWatchlistAdded(watchlist.Key);
        }

        private void OnWatchlistRemoved(WatchlistRemovedDataMessage message)
        {
            // Swapping these two calls would silence the event, because InvokeWatchlistRemoved
            // finds nothing once the key is gone.
            _storage.InvokeWatchlistRemoved(message.Key);
            _storage.Remove(message.Key);
        }

        private void OnWatchlistRenamed(WatchlistRenamedDataMessage message)
        {
            var watchlist = _storage.GetByKey(message.Key);
            // Unknown key: no rename and no event.
            if (watchlist == null)
            {
                return;
            }

            watchlist.Rename(message.NewName);
            _storage.InvokeWatchlistRenamed(message.Key);
        }

        private void OnWatchlistSymbolAdded(WatchlistSymbolAddedDataMessage message)
        {
            var watchlist = _storage.GetByKey(message.Key);
            if (watchlist == null)
            {
                return;
            }

            // Changes the stored object in place, so the storage needs no rebuild before the
            // event.
            watchlist.AddSymbolName(message.SymbolName);
            _storage.InvokeWatchlistSymbolAdded(message.Key, message.SymbolName);
        }

        private void OnWatchlistSymbolRemoved(WatchlistSymbolRemovedDataMessage message)
        {
            var watchlist = _storage.GetByKey(message.Key);
            if (watchlist == null)
            {
                return;
            }

            watchlist.RemoveSymbolName(message.SymbolName);
            _storage.InvokeWatchlistSymbolRemoved(message.Key, message.SymbolName);
        }

        public void Dispose()
        {
            _messageHandlingStrategy.Unsubscribe<WatchlistAddedDataMessage>(OnWatchlistAdded);
            _messageHandlingStrategy.Unsubscribe<WatchlistRemovedDataMessage>(OnWatchlistRemoved);
            _messageHandlingStrategy.Unsubscribe<WatchlistRenamedDataMessage>(OnWatchlistRenamed);
            _messageHandlingStrategy.Unsubscribe<WatchlistSymbolAddedDataMessage>(OnWatchlistSymbolAdded);
            _messageHandlingStrategy.Unsubscribe<WatchlistSymbolRemovedDataMessage>(OnWatchlistSymbolRemoved);
        }
    }
}
