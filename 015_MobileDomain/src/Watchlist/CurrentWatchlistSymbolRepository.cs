/*
 * Keeps Items, the symbol wrappers for the current watchlist, in step with the server. The
 * constructor first fills Items from the local cache and then starts an update. A change of
 * current watchlist, its symbols or sort order, symbol repository readiness, or the tutorial
 * filter flag restarts the update and cancels the one in flight. An update waits for both
 * repositories, passes the watchlist's symbol names through the tutorial filter, and loads
 * enabled, non-archived symbol models. It then diffs them against Items by name, clears the cache
 * and writes each item's sort order. IsLoading and SymbolsOrderChanged report progress.
 */
using Common.Domain.CId.Watchlist;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Tutorial;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Domain.Watchlist
{
    [Export(InstanceKind.Single,
        typeof(ICurrentWatchlistSymbolRepository))]
    public class CurrentWatchlistSymbolRepository : ICurrentWatchlistSymbolRepository
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CurrentWatchlistSymbolRepository));
        private readonly ICurrentWatchlistRepository _currentWatchlistRepository;
        private readonly IFilterWatchlistForTutorialService _filterWatchlistForTutorialService;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IEagerValueSource<bool> _shouldFilterWatchlistForTutorialValueSource;
        private readonly ISymbolRepository _symbolRepository;
        private readonly IWatchlistSymbolsCacheRepository _watchListCacheRepository;
        private readonly IWatchlistSymbolWrapperFactory _watchListSymbolFactory;
        private readonly IWatchlistSymbolsCacheService _watchlistSymbolsCacheService;
        private IPrivateCancellationToken? _initializationTokenSource;
        /// <summary>
        /// Starts true because Items holds only cached rows until the first server update
        /// completes.
        /// </summary>
        private bool _isLoading = true;

        public CurrentWatchlistSymbolRepository(
            IWatchlistSymbolsCacheRepository watchListCacheRepository,
            ICurrentWatchlistRepository currentWatchlistRepository,
            ISymbolRepository symbolRepository,
            IWatchlistSymbolWrapperFactory watchListSymbolFactory,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory,
            IWatchlistSymbolsCacheService watchlistSymbolsCacheService,
            IFilterWatchlistForTutorialService filterWatchlistForTutorialService,
            IShouldFilterWatchlistForTutorialValueSource shouldFilterWatchlistForTutorialValueSource,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            ThreadAssert.IsMain();
            _currentWatchlistRepository = currentWatchlistRepository;
            _watchListCacheRepository = watchListCacheRepository;
            _symbolRepository = symbolRepository;
            _watchListSymbolFactory = watchListSymbolFactory;
            _watchlistSymbolsCacheService = watchlistSymbolsCacheService;
            _filterWatchlistForTutorialService = filterWatchlistForTutorialService;
            // The eager wrapper is owned here and disposed in Dispose.
            _shouldFilterWatchlistForTutorialValueSource = shouldFilterWatchlistForTutorialValueSource.AsEager();
            _privateCancellationTokenFactory = privateCancellationTokenFactory;

            Items = repositoryItemsCollectionFactory.Create<IWatchlistSymbolWrapper>();
            _currentWatchlistRepository.CurrentChanged += InitializeAsync;
            _symbolRepository.IsReadyChanged += InitializeAsync;
            _currentWatchlistRepository.SortOrderChanged += InitializeAsync;
            _currentWatchlistRepository.SymbolsChanged += InitializeAsync;
            _shouldFilterWatchlistForTutorialValueSource.Invalidated += OnShouldFilterWatchlistForTutorialValueSourceInvalidated;

            // Cached rows are added synchronously before the first update starts, so Items can
            // show them while the server request is pending.
            SetupCachedSymbols();
            InitializeAsync();
        }

        public IRepositoryItemsCollection<IWatchlistSymbolWrapper> Items { get; }

        public bool IsLoading
        {
            get => _isLoading;
            // Raises IsLoadingChanged on every assignment, even when the value does not change.
            private set
            {
                _isLoading = value;
                IsLoadingChanged.Raise();
            }
        }

        public event Action? IsLoadingChanged;
        public event Action? SymbolsOrderChanged;

        private void OnShouldFilterWatchlistForTutorialValueSourceInvalidated() => InitializeAsync();

        /// <summary>
        /// Declared async void so it can be attached directly to Action events. Each call cancels
        /// the previous token before creating a new one, and the update is awaited through
        /// HandleCancellation.
        /// </summary>
        private async void InitializeAsync()
        {
            CancelInitialization();
            _initializationTokenSource = _privateCancellationTokenFactory.Create();
            await UpdateSymbolsAsync(_initializationTokenSource.PublicToken).HandleCancellation();
        }

        private void SetupCachedSymbols()
        {
            // Each cached memento becomes one wrapper, in the cache's order.
            var items = _watchListCacheRepository.Items
                .Select((item, i) => CreateWatchlistSymbolFromMemento(item));
            Items.AddRange(items);
            _logger.Info("Cached symbols applied");
        }

        private async Task UpdateSymbolsAsync(IPublicCancellationToken cancellationToken)
        {
            // Both repositories are awaited with the same token, so cancelling it can stop this
            // run before any item changes.
            IsLoading = true;
            await _symbolRepository.ReadyAsync(cancellationToken);
            await _currentWatchlistRepository.ReadyAsync(cancellationToken);

            var symbolNames = await _filterWatchlistForTutorialService.Filter(_currentWatchlistRepository.Current!.Symbols, cancellationToken);

            _logger.Info($"requesting symbols: {string.Join(", ", symbolNames)}. CurrentWatchList: {_currentWatchlistRepository.Current!.Name}");
            var result = await _symbolRepository.GetSeveralSymbolModelsByNames(symbolNames, cancellationToken);
            // Only enabled, non-archived models are kept; UpdateItems treats the rest like removed
            // symbols.
            var symbols = result.SymbolModels.Where(s => s.IsEnabled && !s.IsArchived).ToArray();

            UpdateItems(symbols);
            IsLoading = false;
            SymbolsOrderChanged.Raise();
        }

        private void UpdateItems(ISymbol[] symbols)
        {
            // Matching is by name. Example: Items [B, D] and symbols [A, B, C] give delete [D] and
            // add [A, C], while B is kept as is.
            var itemsToDelete = Items.Where(i => symbols.All(symbol => i.WatchlistSymbolItem.Name != symbol.Name)).ToArray();
            var itemsToAdd = symbols.Where(s => Items.All(symbol => s.Name != symbol.WatchlistSymbolItem.Name)).ToArray();

            DeleteItems(itemsToDelete);
            AddItems(itemsToAdd);
            // The cache is cleared after the diff, and UpdateSortOrder then sends each remaining
            // item's order to the cache service.
            _watchListCacheRepository.Clear();
            UpdateSortOrder(symbols);

            // The logged count is deletions plus additions, not the size of Items.
            _logger.Info($"Server symbols applied. Count: {itemsToDelete.Count() + itemsToAdd.Count()}");
        }

        private void UpdateSortOrder(System.Collections.Generic.IEnumerable<ISymbol> symbols)
        {
            foreach (var item in Items)
            {
                // Every item left in Items now has its name in symbols, so the index is its
                // position in the server list. Continuing the example gives A=0, B=1, C=2, while
                // Items stays in the order B, A, C.
                var index = symbols.Select(s => s.Name).IndexOf(item.WatchlistSymbolItem.Name);
                item.WatchlistSymbolItem.SortOrder = index;
                _watchlistSymbolsCacheService.UpdateSortOrder(item.WatchlistSymbolItem, index);
            }
        }

        private void AddItems(System.Collections.Generic.IEnumerable<ISymbol> symbols)
        {
            // New wrappers are built from the cache repository's memento for each symbol model.
            IWatchlistSymbolWrapper[] newItems = symbols
                .Select(CreateWatchlistSymbolFromSymbolModel)
                .ToArray();
            Items.AddRange(newItems);
        }

        private void DeleteItems(System.Collections.Generic.IEnumerable<IWatchlistSymbolWrapper> symbols)
        {
            IWatchlistSymbolWrapper[] obsoleteItems = symbols.ToArray();
            // Wrappers are removed from Items before disposal, so the collection does not hold a
            // disposed wrapper.
            Items.RemoveRange(obsoleteItems);
            obsoleteItems.DisposeAll();
        }

        private IWatchlistSymbolWrapper CreateWatchlistSymbolFromSymbolModel(ISymbol symbolModel)
        {
            WatchlistSymbolMemento memento = _watchListCacheRepository.GetMemento(symbolModel);
            return _watchListSymbolFactory.Create(memento);
        }

        private IWatchlistSymbolWrapper CreateWatchlistSymbolFromMemento(WatchlistSymbolMemento memento)
        {
            return _watchListSymbolFactory.Create(memento);
        }

        private void CancelInitialization()
        {
            // There is nothing to cancel before the first InitializeAsync.
            if (_initializationTokenSource == null)
            {
                return;
            }
            _logger.Info("CancelInitialization");
            _initializationTokenSource.Cancel();
        }

        /// <summary>
        /// Detaches all triggers and cancels any running update, then disposes the eager source and
        /// every wrapper in Items.
        /// </summary>
        public void Dispose()
        {
            ThreadAssert.IsMain();
            _currentWatchlistRepository.CurrentChanged -= InitializeAsync;
            _symbolRepository.IsReadyChanged -= InitializeAsync;
            _currentWatchlistRepository.SortOrderChanged -= InitializeAsync;
            _currentWatchlistRepository.SymbolsChanged -= InitializeAsync;
            _shouldFilterWatchlistForTutorialValueSource.Invalidated -= OnShouldFilterWatchlistForTutorialValueSourceInvalidated;
            CancelInitialization();

            _shouldFilterWatchlistForTutorialValueSource.Dispose();
            Items.DisposeAll();
        }
    }
}
