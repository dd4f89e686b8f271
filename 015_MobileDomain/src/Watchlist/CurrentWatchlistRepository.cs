/*
 * Decides which watchlist is current and saves that choice in the last-selected memento. Until
 * both the hub cloud and popular markets repositories report ready, the cached watchlist is
 * current. Once both are ready, UpdateState picks the hub watchlist whose key matches the memento,
 * or falls back to Popular Markets, and marks this repository ready. The current watchlist's
 * symbol and sort-order changes are forwarded as this repository's own events, and all access is
 * asserted to be on the main thread.
 */
using Common.Domain.CId.Authentication;
using Common.Domain.CId.Watchlist;
using Common.Domain.Repositories;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading.Asserts;
using System;
using System.Linq;

namespace Mobile.Domain.Watchlist
{
    [Export(InstanceKind.Single,
        typeof(ICurrentWatchlistRepository))]
    public class CurrentWatchlistRepository : RepositoryBase, ICurrentWatchlistRepository, ISymbolsChangedEventListener
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CurrentWatchlistRepository));
        private readonly CachedWatchlistModel _cachedWatchlistModel;
        private readonly IHubCloudWatchlistRepository _hubCloudWatchlistRepository;
        private readonly LastSelectedWatchlistMemento _memento;
        private readonly IPopularMarketsWatchlistRepository _popularMarketsWatchlistRepository;
        private readonly IWatchlistModel _popularWatchlist;
        private IWatchlistModel? _current;

        public CurrentWatchlistRepository(
            IPopularMarketsWatchlistRepository popularMarketsWatchlistRepository,
            IHubCloudWatchlistRepository hubCloudWatchlistRepository,
            LastSelectedWatchlistMemento memento,
            ICIdMainConnectionManager cIdMainConnectionManager,
            CachedWatchlistModel cachedWatchlistModel) : base(cIdMainConnectionManager)
        {
            ThreadAssert.IsMain();
            _popularMarketsWatchlistRepository = popularMarketsWatchlistRepository;
            _memento = memento;
            _cachedWatchlistModel = cachedWatchlistModel;
            _hubCloudWatchlistRepository = hubCloudWatchlistRepository;
            _popularWatchlist = _popularMarketsWatchlistRepository.WatchlistModel;

            // Both branches assign Current here, so it is already set before any handler below is
            // attached.
            if (!AreRepositoriesReady)
            {
                SetDefaultWatchlist();
            }
            else
            {
                UpdateState();
            }

            // Handlers are attached after the initial choice. Each later event re-runs
            // UpdateState, which does nothing while either repository is not ready.
            _hubCloudWatchlistRepository.IsReadyChanged += UpdateState;
            _hubCloudWatchlistRepository.Watchlists.Changed += UpdateState;
            _popularMarketsWatchlistRepository.IsReadyChanged += UpdateState;
        }

        private bool AreRepositoriesReady => _hubCloudWatchlistRepository.IsReady && _popularMarketsWatchlistRepository.IsReady;

        public event Action? CurrentChanged;

        public IWatchlistModel? Current
        {
            get
            {
                ThreadAssert.IsMain();
                return _current;
            }
            set
            {
                ThreadAssert.IsMain();
                // Assigning the same instance again does nothing: there is no memento write and no
                // CurrentChanged.
                if (_current == value)
                {
                    return;
                }

                // This runs while _current still holds the old watchlist, so listeners are removed
                // from the old one before the field is replaced.
                UnsubscribeCurrent();

                // The saved key is what UpdateState later matches against the hub watchlists.
                _memento.SelectedWatchlistKey = value.Key;
                _memento.SelectedWatchlistName = value.Name;

                _current = value;
                SubscribeCurrent();

                CurrentChanged?.Invoke();
            }
        }

        public event Action? SortOrderChanged;
        public event Action? SymbolsChanged;

        /// <summary>
        /// The key argument is ignored, and any symbol change in the current watchlist is reported
        /// without it.
        /// </summary>
        void ISymbolsChangedEventListener.OnSymbolsChanged(string key)
        {
            SymbolsChanged?.Invoke();
        }

        private void UpdateState()
        {
            if (AreRepositoriesReady)
            {
                // Example: with memento key X and hub watchlists [W, X], X is selected. A key
                // absent from the list falls back to Popular Markets.
                var watchlist = _hubCloudWatchlistRepository.Watchlists.FirstOrDefault(wl => wl.Key == _memento.SelectedWatchlistKey);
                if (watchlist == null)
                {
                    _logger.Info($"UpdateState. Watchlist with key {_memento.SelectedWatchlistKey} doesn't exist. Setting Current watchlist to Popular Markets");
                    SetPopularMarketWatchlist();
                }
                else
                {
                    _logger.Info($"UpdateState. Setting Current watchlist to {watchlist.Key}");
                    Current = watchlist;
                }

                _logger.Info($"UpdateState. CurrentWatchlistRepository is Ready");
                // IsReady is set even when the fallback was taken, so readiness means a choice was
                // made, not that the saved key was found.
                IsReady = true;
            }
        }

        private void SetDefaultWatchlist()
        {
            // With no saved key, Popular Markets becomes current and is then replaced by the
            // cached model below. Each assignment raises CurrentChanged.
            if (string.IsNullOrEmpty(_memento.SelectedWatchlistKey))
            {
                _logger.Info($"UpdateState. _memento.SelectedWatchListKey is null. Setting Current watchlist to Popular Markets");
                SetPopularMarketWatchlist();
            }

            Current = _cachedWatchlistModel;
        }

        private void SetPopularMarketWatchlist()
        {
            Current = _popularWatchlist;
        }

        private void SubscribeCurrent()
        {
            Current!.SymbolsChangedEvent.AddListener(this, true);
            Current!.SortOrderChanged += OnCurrentWatchListSortOrderChanged;
        }

        private void UnsubscribeCurrent()
        {
            if (Current == null)
            {
                return;
            }
            Current!.SymbolsChangedEvent.RemoveListener(this);
            Current!.SortOrderChanged -= OnCurrentWatchListSortOrderChanged;
        }

        private void OnCurrentWatchListSortOrderChanged()
        {
            SortOrderChanged?.Invoke();
        }

        /// <summary>
        /// Detaches from the current watchlist and from both source repositories before the base
        /// class disposes.
        /// </summary>
        public override void Dispose()
        {
            UnsubscribeCurrent();

            _hubCloudWatchlistRepository.IsReadyChanged -= UpdateState;
            _hubCloudWatchlistRepository.Watchlists.Changed -= UpdateState;
            _popularMarketsWatchlistRepository.IsReadyChanged -= UpdateState;
            base.Dispose();
        }
    }
}
