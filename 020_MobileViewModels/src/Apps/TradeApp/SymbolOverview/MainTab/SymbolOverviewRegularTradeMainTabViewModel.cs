/*
 * Builds the main tab of the symbol overview for regular trading by adding a main card on top of
 * the shared cards, which the base class creates from the factories passed through. CreateCards
 * creates the main card with the favorite and status buttons enabled and then calls
 * base.CreateCards. DisposeCards disposes the main card before the base disposes the rest. The tab
 * records whether it is active, because activation can arrive before the main card exists.
 * CreateCards then activates a new card if the tab is already active.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;
using Common.ViewModels.SymbolInfo;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab
{
    /// <summary>
    /// Exported under both the interface and the concrete type, with a new instance per dependency.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ISymbolOverviewRegularTradeMainTabViewModel),
        typeof(SymbolOverviewRegularTradeMainTabViewModel))]
    public class SymbolOverviewRegularTradeMainTabViewModel : SymbolOverviewMainTabViewModelBase, ISymbolOverviewRegularTradeMainTabViewModel
    {
        /// <summary>
        /// Records the tab's activation state separately from the main card, which may still be
        /// null when activation arrives.
        /// </summary>
        private bool _isActive;
        private ISymbolOverviewRegularTradeMainCardViewModel _symbolOverviewRegularTradeMainCardViewModel;
        /// <summary>
        /// The only factory this class keeps. All the others go straight to the base.
        /// </summary>
        private readonly Cards.Main.ISymbolOverviewMainCardViewModelFactory _symbolOverviewMainCardViewModelFactory;

        public SymbolOverviewRegularTradeMainTabViewModel(
            ISymbolContext symbolContext,
            Cards.Main.ISymbolOverviewMainCardViewModelFactory symbolOverviewMainCardViewModelFactory,
            IFactory<string, ISymbolOverviewChartCardViewModel> symbolOverviewChartCardViewModelFactory,
            IFactory<Common.Domain.Symbols.ISymbol, ISymbolOverviewSentimentsCardViewModel>
                symbolOverviewSentimentsCardViewModelFactory,
            IFactory<Common.Domain.Symbols.ISymbol, ISymbolOverviewMarketDepthCardViewModel>
                symbolOverviewMarketDepthCardViewModelFactory,
            IFactory<Common.Domain.Symbols.ISymbol, ISymbolOverviewNewsCardViewModel>
                symbolOverviewNewsCardViewModelFactory,
            IFactory<Common.Domain.Symbols.ISymbol, ISymbolOverviewSymbolDescriptionCardViewModel>
                symbolOverviewSymbolDescriptionCardViewModelFactory,
            IFactory<Common.Domain.Symbols.ISymbol, Cards.Autochartists.ISymbolOverviewAutochartistsCardViewModel>
                symbolOverviewAutochartistsCardViewModelFactory,
            IFactory<Cards.Details.ISymbolOverviewDetailsCardViewModel> symbolOverviewDetailsCardViewModelFactory,
            ISymbolOverviewTradeStatisticsCardViewModelFactory symbolOverviewTradeStatisticsCardViewModelFactory,
            ISymbolOverviewMarketHoursCardViewModelFactory symbolOverviewMarketHoursCardViewModelFactory,
            ISymbolOverviewLeverageCardViewModelFactory symbolOverviewLeverageCardViewModelFactory,
            ICreateOrderActionButtonCommandFactory createOrderActionButtonCommandFactory,
            ICreateMarketOrderParametersFromSymbolContextFactory createOrderParametersFactory,
            IFactory<ISymbolOverviewTabViewModelToolbarItemsProvider> toolbarItemsProviderFactory)
            : base(
                symbolContext,
                symbolOverviewChartCardViewModelFactory,
                symbolOverviewSentimentsCardViewModelFactory,
                symbolOverviewMarketDepthCardViewModelFactory,
                symbolOverviewNewsCardViewModelFactory,
                symbolOverviewSymbolDescriptionCardViewModelFactory,
                symbolOverviewAutochartistsCardViewModelFactory,
                symbolOverviewDetailsCardViewModelFactory,
                symbolOverviewTradeStatisticsCardViewModelFactory,
                symbolOverviewMarketHoursCardViewModelFactory,
                symbolOverviewLeverageCardViewModelFactory,
                createOrderActionButtonCommandFactory,
                createOrderParametersFactory,
                toolbarItemsProviderFactory)
        {
            _symbolOverviewMainCardViewModelFactory = symbolOverviewMainCardViewModelFactory;
        }

        public ISymbolOverviewRegularTradeMainCardViewModel SymbolOverviewMainCardViewModel
        {
            get { return _symbolOverviewRegularTradeMainCardViewModel; }
            private set
            {
                _symbolOverviewRegularTradeMainCardViewModel = value;
                // Raised on every assignment so a bound view picks up the card created in
                // CreateCards.
                RaisePropertyChanged(nameof(SymbolOverviewMainCardViewModel));
            }
        }

        public override void OnActivated()
        {
            // Null-conditional because OnActivated may run before CreateCards. The flag set next
            // covers that case.
            SymbolOverviewMainCardViewModel?.Activate();

            _isActive = true;
        }

        public override void OnDeactivated()
        {
            // Deactivates any existing card and clears the flag, so a card created later is not
            // activated.
            SymbolOverviewMainCardViewModel?.Deactivate();

            _isActive = false;
        }

        protected override void CreateCards()
        {
            // The main card's resolution is measured with SystemTrace under this label.
            using (SystemTrace.Measure(() => "Resolve ISymbolOverviewRegularTradeMainCardViewModel"))
            {
                // Assigned through the property so change notification is raised for the new card.
                SymbolOverviewMainCardViewModel = _symbolOverviewMainCardViewModelFactory.CreateForRegularTrade(
                        SymbolContext,
                        Symbols.Trade.FavoriteButtonStatus.Enabled,
                        Symbols.Trade.StatusButtonStatus.Enabled);

                // Example: if OnActivated ran while the card was null, _isActive is already true
                // and the new card is activated here to match the tab.
                if (_isActive)
                    SymbolOverviewMainCardViewModel?.Activate();
            }

            // The base creates its shared cards after the main card exists.
            base.CreateCards();
        }

        protected override void DisposeCards()
        {
            // The main card is disposed first, then the base disposes the cards it created.
            SymbolOverviewMainCardViewModel?.Dispose();

            base.DisposeCards();
        }
    }
}
