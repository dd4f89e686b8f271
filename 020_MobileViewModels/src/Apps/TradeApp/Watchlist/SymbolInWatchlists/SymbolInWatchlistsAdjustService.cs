/*
 * Brings a symbol's watchlist membership in line with a desired set. It checks every watchlist in
 * the repository against the ids of the watchlists that should hold the symbol, adds the symbol
 * where it is missing, removes it where it should not be, and tracks an analytics event for each
 * addition. Readiness is inherited from ReadyStatusWrapper over the watchlist manager and
 * repository, and ManageSymbolInWatchlistCommand checks IsReady before calling.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Analytic;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Watchlist;
using Core.Container.Attributes;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Watchlist;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists
{
    /// <summary>
    /// Single, so readiness comes from the wrapped watchlist manager and repository and is
    /// shared by every caller.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISymbolInWatchlistsAdjustService))]
    public class SymbolInWatchlistsAdjustService : ReadyStatusWrapper, ISymbolInWatchlistsAdjustService
    {
        private readonly IAnalyticService _analyticService;
        private readonly ICurrentWatchlistRepository _currentWatchlistRepository;
        private readonly IWatchlistManagerService _watchlistManagerService;
        private readonly IHubCloudWatchlistRepository _watchlistRepository;

        public SymbolInWatchlistsAdjustService(
            IWatchlistManagerService watchlistManagerService,
            IHubCloudWatchlistRepository watchlistRepository,
            ICurrentWatchlistRepository currentWatchlistRepository,
            IAnalyticService analyticService
        ) : base(watchlistManagerService, watchlistRepository)
        {
            _watchlistManagerService = watchlistManagerService;
            _watchlistRepository = watchlistRepository;
            _currentWatchlistRepository = currentWatchlistRepository;
            _analyticService = analyticService;
        }

        /// <summary>
        ///     Adds or removes symbol from watchlist for provided <paramref name="watchlistsWhereSymbolShouldBe" />
        /// </summary>
        public void AdjustWatchlistsWithSymbol(
            string symbolName,
            string assetClassName,
            IDynamicWatchlistModel[] watchlistsWhereSymbolShouldBe
        )
        {
            var watchlistsToRemoveSymbol = new List<IDynamicWatchlistModel>();
            var watchlistsToAddSymbol = new List<IDynamicWatchlistModel>();

            // Watchlists are matched by Id rather than by reference, so models passed in from the
            // dialog match repository models even if they are different instances.
            var watchlistsWhereSymbolShouldBeIds =
                watchlistsWhereSymbolShouldBe.Select(model => model.Id).ToArray();

            // For example, if the desired set is {A, B}, with A lacking the symbol, B holding it
            // and C holding it, then A is added, C is removed and B is left as it is. Desired
            // watchlists that are absent from the repository are ignored.
            foreach (var model in _watchlistRepository.Watchlists)
            {
                if (watchlistsWhereSymbolShouldBeIds.Contains(model.Id)
                    && !model.Symbols.Contains(symbolName))
                {
                    watchlistsToAddSymbol.Add(model);
                }

                if (!watchlistsWhereSymbolShouldBeIds.Contains(model.Id)
                    && model.Symbols.Contains(symbolName))
                {
                    watchlistsToRemoveSymbol.Add(model);
                }
            }

            // All additions run before any removals.
            AddSymbolToWatchlistsIfNeeded(symbolName, assetClassName, watchlistsToAddSymbol);
            RemoveSymbolFromWatchlistsIfNeeded(symbolName, watchlistsToRemoveSymbol);
        }

        private void RemoveSymbolFromWatchlistsIfNeeded(
            string symbolName,
            IEnumerable<IDynamicWatchlistModel> watchlistsToRemoveSymbol)
        {
            foreach (var watchlistModel in watchlistsToRemoveSymbol)
            {
                _watchlistManagerService.RemoveSymbolFromWatchlist(watchlistModel, symbolName);
            }
        }

        private void AddSymbolToWatchlistsIfNeeded(
            string symbolName,
            string assetClass,
            IEnumerable<IDynamicWatchlistModel> watchlistsToAddSymbol)
        {
            foreach (var watchlistModel in watchlistsToAddSymbol)
            {
                _watchlistManagerService.AddSymbolToWatchlist(watchlistModel, symbolName);

                TrackAnalyticIfNeed(symbolName, assetClass, watchlistModel);
            }
        }

        private void TrackAnalyticIfNeed(string symbolName, string assetClass, IDynamicWatchlistModel watchlistModel)
        {
            // Counts the existing symbols plus one for the added symbol, so a watchlist with 4
            // symbols reports 5 and a null symbol array reports 1.
            var totalSymbolsCount = (watchlistModel.Symbols?.Length ?? 0) + 1;

            // Every addition made through this service is tracked with the source tag
            // "symbolOverview", along with the asset class and symbol name.
            _analyticService.Track(new WatchlistSymbolAddedAnalyticEvent("symbolOverview", totalSymbolsCount,
                assetClass,
                symbolName));
        }
    }
}
