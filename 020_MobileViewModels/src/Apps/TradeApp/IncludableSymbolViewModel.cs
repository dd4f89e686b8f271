/*
 * Tracks whether one symbol belongs to the current watchlist and toggles that membership. The
 * constructor captures the current watchlist only if it is dynamic and listens to its symbol
 * changes, which re-read IsIncluded. A toggle either adds or removes the symbol through the
 * watchlist manager, or, when no dynamic watchlist was captured, waits for the popular-markets
 * watchlist and makes a duplicate of it, with this symbol, the current watchlist. The captured
 * watchlist is kept in a readonly field for the whole lifetime of the instance.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.CId.Watchlist;
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Threading;
using static Common.Domain.Extensions.AsyncExtensions;

namespace Mobile.ViewModels.Apps.TradeApp
{
    /// <summary>
    /// Instances are built with a single symbol name and asset class name, and they are disposed by
    /// their owner.
    /// </summary>
    public sealed class IncludableSymbolViewModel : ViewModel, IIncludableSymbolViewModel, ISymbolsChangedEventListener
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(IncludableSymbolViewModel));

        private readonly IAnalyticService _analyticService;
        private readonly string _assetClassName;
        private readonly IMobileThreadSafeField<bool> _isIncludedIntoWatchlist;
        private readonly IPopularMarketsWatchlistRepository _popularMarketsWatchlistRepository;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly string _symbolName;
        private readonly IWatchlistManagerService _watchlistManagerService;
        private readonly ICurrentWatchlistRepository _currentWatchlistRepository;
        private readonly IDuplicateWatchlistService _duplicateWatchlistService;
        private readonly IDynamicWatchlistModel _dynamicWatchlistModel;

        public IncludableSymbolViewModel(
            string symbolName,
            string assetClassName,
            ICurrentWatchlistRepository currentWatchlistRepository,
            IWatchlistManagerService watchlistManagerService,
            IDuplicateWatchlistService duplicateWatchlistService,
            IPopularMarketsWatchlistRepository popularMarketsWatchlistRepository,
            IAnalyticService analyticService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _watchlistManagerService = watchlistManagerService;
            _duplicateWatchlistService = duplicateWatchlistService;
            _analyticService = analyticService;
            _popularMarketsWatchlistRepository = popularMarketsWatchlistRepository;
            _symbolName = symbolName;
            _assetClassName = assetClassName;
            _currentWatchlistRepository = currentWatchlistRepository;
            _isIncludedIntoWatchlist = MobileThreadSafeFields.CreateMutable<bool>(this);

            // The as cast gives null for a non-dynamic current watchlist. In that case IsIncluded
            // stays false and every toggle goes to TryDuplicateWatchlist.
            _dynamicWatchlistModel = currentWatchlistRepository.Current as IDynamicWatchlistModel;
            _dynamicWatchlistModel?.SymbolsChangedEvent.AddListener(this);

            ToggleIsIncludedCommand = new AsyncMobileRelayCommand(ToggleIsIncludedIntoWatchlist, null);

            // Dispose cancels this token, which ends a pending wait in TryDuplicateWatchlist.
            _privateCancellationToken = privateCancellationTokenFactory.Create();

            // This sets IsIncluded before the first symbols-changed notification arrives.
            UpdateIsSelected();
        }

        public bool IsIncluded
        {
            get => _isIncludedIntoWatchlist.Get();
            private set => _isIncludedIntoWatchlist.Set(value, nameof(IsIncluded));
        }

        public IAsyncMobileCommand ToggleIsIncludedCommand { get; }

        /// <summary>
        /// The watchlist name is ignored; any change re-reads the whole symbol list.
        /// </summary>
        void ISymbolsChangedEventListener.OnSymbolsChanged(string watchlistName)
        {
            UpdateIsSelected();
        }

        private void UpdateIsSelected()
        {
            // With no captured dynamic watchlist, the null-coalescing gives false.
            IsIncluded = _dynamicWatchlistModel?.Symbols.Contains(_symbolName) ?? false;
        }

        /// <summary>
        /// IsIncluded is not set here; it changes only when UpdateIsSelected runs after a
        /// symbols-changed notification.
        /// </summary>
        private async Task ToggleIsIncludedIntoWatchlist()
        {
            if (_dynamicWatchlistModel is null)
            {
                await TryDuplicateWatchlist();
                return;
            }

            if (IsIncluded)
            {
                _watchlistManagerService.RemoveSymbolFromWatchlist(_dynamicWatchlistModel, _symbolName);
            }
            else
            {
                _watchlistManagerService.AddSymbolToWatchlist(_dynamicWatchlistModel, _symbolName);

                // The event receives the count read here plus one; for example, 4 symbols read
                // gives 5, and a null Symbols array counts as 0, giving 1.
                var symbolsCount = _dynamicWatchlistModel.Symbols?.Length ?? 0;
                var analyticEvent =
                    new WatchlistSymbolAddedAnalyticEvent("findSymbolScreen", symbolsCount + 1, _assetClassName,
                        _symbolName);
                _analyticService.Track(analyticEvent);
            }
        }

        private async Task TryDuplicateWatchlist()
        {
            try
            {
                // If the token is cancelled, which Dispose does, the method returns without
                // duplicating.
                await _popularMarketsWatchlistRepository.ReadyAsync(_privateCancellationToken.PublicToken);
            }
            catch (OperationCanceledException)
            {
                return;
            }

            var watchlistModel = _popularMarketsWatchlistRepository.WatchlistModel;

            // The duplicate is requested with a one-element array holding only this symbol.
            var symbols = new[]
            {
                _symbolName
            };
            
            var duplicated = await _duplicateWatchlistService.DuplicateAsync(watchlistModel, symbols);
            
            // A null result leaves the current watchlist unchanged.
            if (duplicated is null)
                return;

            _logger.Info($"TryDuplicateWatchlist. Setting current watchlist to {duplicated}");

            // Replacing the current watchlist does not change _dynamicWatchlistModel, which was
            // captured in the constructor.
            _currentWatchlistRepository.Current = duplicated;
        }

        /// <summary>
        /// Removing the listener stops the watchlist's event from reaching this instance.
        /// Cancelling the token ends a pending ReadyAsync wait.
        /// </summary>
        public void Dispose()
        {
            _dynamicWatchlistModel?.SymbolsChangedEvent.RemoveListener(this);
            _privateCancellationToken.Cancel();
            _isIncludedIntoWatchlist.Dispose();
            ToggleIsIncludedCommand.Dispose();
        }
    }
}
