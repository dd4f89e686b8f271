/*
 * A row on the edit-watchlist screen that adds reordering and an inclusion toggle to the base
 * symbol row. A reorder first writes the new sort order to the row's item, then asks the watchlist
 * manager to move the symbol before or after a target symbol in the current dynamic watchlist.
 * When a service is not ready or the current watchlist is not dynamic, nothing is changed and
 * false is returned, so the caller can restore the displayed order. The row owns its
 * included-symbol child and disposes it before the base.
 */
using Common.Domain.CId.Watchlist;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Quotes;
using Mobile.ViewModels.DailyChange;
using Mobile.ViewModels.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    [Export(InstanceKind.PerDependency, typeof(IEditWatchlistSymbolItemViewModel))]
    public sealed class EditWatchlistSymbolItemViewModel : WatchlistSymbolItemViewModelBase, IEditWatchlistSymbolItemViewModel
    {
        private readonly ICurrentWatchlistRepository _currentWatchlistRepository;
        private readonly ICurrentWatchlistSymbolRepository _currentWatchlistSymbolRepository;
        private readonly IWatchlistManagerService _watchlistManagerService;

        public EditWatchlistSymbolItemViewModel(IWatchlistSymbolWrapper watchlistSymbol,
            IDailyChangeValueSourceViewModelFactory dailyChangeValueSourceViewModelFactory,
            ISymbolStateDescriptionService stateDescriptionService,
            ICurrentWatchlistRepository currentWatchlistRepository,
            ICurrentWatchlistSymbolRepository currentWatchlistSymbolRepository,
            IWatchlistManagerService watchlistManagerService,
            IIncludableSymbolViewModelFactory includableSymbolViewModelFactory,
            IWatchlistSymbolSpotQuotesSubscriberFactory watchlistSymbolSpotQuotesSubscriberFactory)
            : base(watchlistSymbol, dailyChangeValueSourceViewModelFactory, stateDescriptionService, watchlistSymbolSpotQuotesSubscriberFactory)
        {
            _currentWatchlistRepository = currentWatchlistRepository;
            _currentWatchlistSymbolRepository = currentWatchlistSymbolRepository;
            _watchlistManagerService = watchlistManagerService;

            // TryGetSymbolModel can give null, and then the child is created with null name and
            // asset class.
            var symbolModel = watchlistSymbol.WatchlistSymbolItem.TryGetSymbolModel();
            
            IncludableSymbolViewModel = includableSymbolViewModelFactory.Create(symbolModel?.Name, symbolModel?.AssetClass.Name);
        }

        /// <summary>
        /// This is re-read on each access, so it follows changes to the current watchlist; it is
        /// null for a non-dynamic watchlist.
        /// </summary>
        private IDynamicWatchlistModel CurrentWatchlistModel => _currentWatchlistRepository.Current as IDynamicWatchlistModel;

        public IIncludableSymbolViewModel IncludableSymbolViewModel { get; }
        
        /// <summary>
        /// The guards run before any write, so a false return leaves both the sort order and the
        /// watchlist untouched. EditWatchlistViewModel passes the drop index as sortOrder.
        /// </summary>
        public bool TrySetSortOrderBefore(int sortOrder, string targetSymbol)
        {
            if (_watchlistManagerService.IsNotReady() || _currentWatchlistRepository.IsNotReady() ||
                CurrentWatchlistModel is null)
                return false;

            SymbolWrapper.WatchlistSymbolItem.SortOrder = sortOrder;
            _watchlistManagerService.MoveSymbolInWatchlistBefore(CurrentWatchlistModel, SymbolName, targetSymbol);
            return true;
        }

        /// <summary>
        /// This mirrors TrySetSortOrderBefore, but places the symbol after targetSymbol.
        /// </summary>
        public bool TrySetSortOrderAfter(int sortOrder, string targetSymbol)
        {
            if (_watchlistManagerService.IsNotReady() || _currentWatchlistRepository.IsNotReady() ||
                CurrentWatchlistModel is null)
                return false;

            SymbolWrapper.WatchlistSymbolItem.SortOrder = sortOrder;
            _watchlistManagerService.MoveSymbolInWatchlistAfter(CurrentWatchlistModel, SymbolName, targetSymbol);
            return true;
        }

        /// <summary>
        /// The child is disposed before the base row.
        /// </summary>
        public override void Dispose()
        {
            IncludableSymbolViewModel.Dispose();
            base.Dispose();
        }
    }
}
