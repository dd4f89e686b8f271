/*
 * Adds symbol selection to the close-filtered-positions screen. It builds a list of distinct
 * symbols from AllPositions and passes it, with the shared PositionsFilter, to a symbol search
 * model. It sends the filtered positions to that model on every change, clears its search text on
 * reset, and disposes it before the base class.
 */
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.TradingQueue;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    [Export(InstanceKind.PerDependency, typeof(IExtendedCloseFilteredPositionsViewModel))]
    public class ExtendedCloseFilteredPositionsViewModel : CloseFilteredPositionsViewModel, IExtendedCloseFilteredPositionsViewModel
    {
        public ExtendedCloseFilteredPositionsViewModel(
            IRepositoryItemsFilter<IPosition> allPositionsFilter,
            IFactory<IRepositoryItemsFilter<IPosition>, IPositionsFilter> positionsFilterFactory,
            IPositionRepository positionRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IClosePositionsService closePositionsService,
            IQuickTradeCheckToleranceSettingsService checkToleranceSettingsService,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IDialogService dialogService,
            IFactory<IDisposableRepositoryItems<Common.Domain.Symbols.ISymbol>, IPositionsFilter, ISymbolSearchViewModel> symbolSearchViewModelFactory,
            INavigationService navigationService)
            : base(allPositionsFilter, positionsFilterFactory, positionRepository, filteredRepositoryItemsCollectionFactory, closePositionsService, checkToleranceSettingsService, mobileRelayCommandFactory, dialogService, navigationService)
        {
            // Projects each position to its symbol and removes duplicates, so a symbol held by
            // several positions appears once.
            var symbols = AllPositions.AsSelected(position => position.Symbol).AsDistinct();
            SymbolSearchViewModel = symbolSearchViewModelFactory.Create(symbols, PositionsFilter);
        }

        #region IExtendedCloseFilteredPositionsViewModel Members

        public ISymbolSearchViewModel SymbolSearchViewModel { get; }

        #endregion

        #region Overrides

        protected override void OnFilteredPositionsChanged()
        {
            // The null check covers calls made while the base constructor is still running, before
            // SymbolSearchViewModel is assigned.
            SymbolSearchViewModel?.UpdatePositionsCount(FilteredPositions);
        }

        protected override void OnReset()
        {
            // The base constructor calls SetDefaultFilterValues and so this method before
            // SymbolSearchViewModel is assigned, so it is null on that first call.
            if (SymbolSearchViewModel != null)
            {
                SymbolSearchViewModel.SymbolSearchText = null;
            }
        }

        public override void Dispose()
        {
            // The symbol model is disposed first, then the base class unsubscribes and disposes
            // the collections.
            SymbolSearchViewModel.Dispose();

            base.Dispose();
        }

        #endregion
    }
}
