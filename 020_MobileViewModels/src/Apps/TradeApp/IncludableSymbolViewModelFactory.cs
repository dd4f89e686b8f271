/*
 * Creates IncludableSymbolViewModel instances, giving each one the same injected services and
 * varying only the symbol name and asset class name. Each created view model subscribes to the
 * current watchlist in its constructor and makes its own cancellation token from the forwarded
 * token factory. Callers own the returned view model and must dispose it, as
 * EditWatchlistSymbolItemViewModel does.
 */
using Common.Domain.Analytic;
using Common.Domain.CId.Watchlist;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;

namespace Mobile.ViewModels.Apps.TradeApp
{
    /// <summary>
    /// PerDependency is the non-single kind, chosen because each created view model holds its
    /// own cancellation token and listener.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IIncludableSymbolViewModelFactory))]
    public class IncludableSymbolViewModelFactory : IIncludableSymbolViewModelFactory
    {
        private readonly IAnalyticService _analyticService;
        /// <summary>
        /// The factory keeps the token factory, not a token, so no cancellation state is shared
        /// between created view models.
        /// </summary>
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly ICurrentWatchlistRepository _currentWatchlistRepository;
        private readonly IWatchlistManagerService _watchlistManagerService;
        private readonly IDuplicateWatchlistService _duplicateWatchlistService;
        private readonly IPopularMarketsWatchlistRepository _popularMarketsWatchlistRepository;

        public IncludableSymbolViewModelFactory(ICurrentWatchlistRepository currentWatchlistRepository,
            IWatchlistManagerService watchlistManagerService,
            IDuplicateWatchlistService duplicateWatchlistService,
            IPopularMarketsWatchlistRepository popularMarketsWatchlistRepository,
            IAnalyticService analyticService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _currentWatchlistRepository = currentWatchlistRepository;
            _watchlistManagerService = watchlistManagerService;
            _duplicateWatchlistService = duplicateWatchlistService;
            _popularMarketsWatchlistRepository = popularMarketsWatchlistRepository;
            _analyticService = analyticService;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        /// <summary>
        /// Each call returns a new instance; a null symbol or asset class name passed in is
        /// forwarded unchanged.
        /// </summary>
        public IIncludableSymbolViewModel Create(string symbolName, string assetClassName)
        {
            return new IncludableSymbolViewModel(
                symbolName, assetClassName, _currentWatchlistRepository, _watchlistManagerService, _duplicateWatchlistService,
                _popularMarketsWatchlistRepository, _analyticService,
                _privateCancellationTokenFactory);
        }
    }
}
