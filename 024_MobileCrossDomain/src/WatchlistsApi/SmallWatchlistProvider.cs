/*
 * Exposes the watchlists of the small domain, built lazily on the first request. The constructor
 * creates the shared storage and translator and subscribes to InitializedWatchlistsDataMessage.
 * That handler translates the incoming data and loads it into the storage. The first GetWatchlists
 * call sends InitializeWatchlistsMessage and builds the controller and the SmallWatchlists view
 * over that same storage. Later calls return the cached view. Dispose removes the subscription and
 * disposes whatever was built.
 */
using dorlaTor.API.Internals;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages.WatchlistApi;
using System;
using Core.Framework.Extension.Extensions;

namespace Mobile.CrossDomain.WatchlistsApi
{
    public sealed class SmallWatchlistProvider : ISmallWatchlistProvider
    {
        private readonly IMessageHandlingStrategy _messageHandlingStrategy;
        private readonly ISafeExecuteService _safeExecutiveService;

        /// <summary>
        /// Null until the first GetWatchlists call builds it. Its non-null value is what marks the
        /// provider as initialized.
        /// </summary>
        private ISmallWatchlists _smallWatchlists;
        private readonly ISmallWatchlistStorage _smallWatchlistStorage;
        private readonly ISmallWatchlistTranslator _smallWatchlistTranslator;
        private ISmallWatchlistsController _smallWatchlistsController;

        public SmallWatchlistProvider(IMessageHandlingStrategy messageHandlingStrategy, ISafeExecuteService safeExecutiveService)
        {
            _messageHandlingStrategy = messageHandlingStrategy;
            _safeExecutiveService = safeExecutiveService;

            // One storage instance is shared by the message handler, the controller and the
            // SmallWatchlists view, so all three see the same data.
            _smallWatchlistStorage = new SmallWatchlistStorage();
            _smallWatchlistTranslator = new SmallWatchlistTranslator();

            _messageHandlingStrategy.Subscribe<InitializedWatchlistsDataMessage>(OnInitializedWatchlistsDataMessageReceived);
        }

        /// <summary>
        /// Each WatchlistData in the message becomes a small watchlist through the translator. The
        /// resulting array replaces the storage contents via Initialize.
        /// </summary>
        private void OnInitializedWatchlistsDataMessageReceived(InitializedWatchlistsDataMessage message)
        {
            var smallWatchlists = message.WatchlistDatas.SelectArray(_smallWatchlistTranslator.Translate);
            _smallWatchlistStorage.Initialize(smallWatchlists);
        }

        public global::dorlaTor.API.Watchlists GetWatchlists()
        {
            if (_smallWatchlists != null)
                return _smallWatchlists;

            InitializeWatchlist();
            return _smallWatchlists;
        }

        private void InitializeWatchlist()
        {
            // The request goes out before the controller and view are built. The answer arrives as
            // InitializedWatchlistsDataMessage and is handled by the subscription made in the
            // constructor.
            _messageHandlingStrategy.SendMessageWithResponse<InitializeWatchlistsMessage, InitializedWatchlistsDataMessage>(new InitializeWatchlistsMessage());

            _smallWatchlistsController = new SmallWatchlistsController(_messageHandlingStrategy, _smallWatchlistStorage, _smallWatchlistTranslator);
            _smallWatchlists = new SmallWatchlists(_smallWatchlistStorage, _safeExecutiveService);
        }

        /// <summary>
        /// The view and controller are null-checked because they exist only if GetWatchlists was
        /// called at least once.
        /// </summary>
        public void Dispose()
        {
            _messageHandlingStrategy.Unsubscribe<InitializedWatchlistsDataMessage>(OnInitializedWatchlistsDataMessageReceived);

            _smallWatchlists?.Dispose();
            _smallWatchlistsController?.Dispose();
        }
    }
}
