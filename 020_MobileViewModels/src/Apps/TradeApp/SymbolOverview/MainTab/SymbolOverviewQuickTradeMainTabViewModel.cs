/*
 * Quick-trade variant of the symbol overview tab. It adds a main card to the shared cards and ties
 * that card's activation to the tab's. The main card is built ahead of the base cards in
 * CreateCards and disposed ahead of them in DisposeCards, so it is rebuilt with the rest on every
 * symbol change. A flag remembers the last OnActivated or OnDeactivated call, so a card built
 * while the tab is active starts activated.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab
{
    using System;

    using Common.Domain.Symbols;
    using Common.ViewModels.SymbolInfo;

    using Core.Container;
    using Core.Container.Attributes;

    using Mobile.Domain.Context;
    using Mobile.ViewModels.Apps.TradeApp.Orders;
    using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory;
    using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
    using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
    using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details;
    using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;
    using Mobile.ViewModels.Services.Performance;
    using Mobile.ViewModels.Symbols.Trade;

    /// <summary>
    /// One per screen (like the regular-trade tab): it takes the screen's symbol context, and the
    /// tabs provider disposes it with the screen.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ISymbolOverviewQuickTradeMainTabViewModel), typeof(SymbolOverviewQuickTradeMainTabViewModel))]
    public class SymbolOverviewQuickTradeMainTabViewModel : SymbolOverviewMainTabViewModelBase, ISymbolOverviewQuickTradeMainTabViewModel
    {
        /// <summary>
        /// Last activation state of the tab; it stays false until OnActivated runs.
        /// </summary>
        private bool _isActive;
        private ISymbolOverviewQuickTradeMainCardViewModel _symbolOverviewQuickTradeMainCardViewModel;
        /// <summary>
        /// Kept here because the base constructor only takes the factories of the shared cards.
        /// </summary>
        private readonly ISymbolOverviewMainCardViewModelFactory _symbolOverviewMainCardViewModelFactory;

        public SymbolOverviewQuickTradeMainTabViewModel(
            ISymbolContext symbolContext,
            ISymbolOverviewMainCardViewModelFactory symbolOverviewMainCardViewModelFactory,
            IFactory<string, ISymbolOverviewChartCardViewModel> symbolOverviewChartCardViewModelFactory,
            IFactory<ISymbol, ISymbolOverviewSentimentsCardViewModel> symbolOverviewSentimentsCardViewModelFactory,
            IFactory<ISymbol, ISymbolOverviewMarketDepthCardViewModel> symbolOverviewMarketDepthCardViewModelFactory,
            IFactory<ISymbol, ISymbolOverviewNewsCardViewModel> symbolOverviewNewsCardViewModelFactory,
            IFactory<ISymbol, ISymbolOverviewSymbolDescriptionCardViewModel> symbolOverviewSymbolDescriptionCardViewModelFactory,
            IFactory<ISymbol, ISymbolOverviewAutochartistsCardViewModel> symbolOverviewAutochartistsCardViewModelFactory,
            IFactory<ISymbolOverviewDetailsCardViewModel> symbolOverviewDetailsCardViewModelFactory,
            ISymbolOverviewTradeStatisticsCardViewModelFactory symbolOverviewTradeStatisticsCardViewModelFactory,
            ISymbolOverviewMarketHoursCardViewModelFactory symbolOverviewMarketHoursCardViewModelFactory,
            ISymbolOverviewLeverageCardViewModelFactory symbolOverviewLeverageCardViewModelFactory,
            ICreateOrderActionButtonCommandFactory createOrderActionButtonCommandFactory,
            ICreateMarketOrderParametersFromSymbolContextFactory createOrderParametersFactory,
            IFactory<ISymbolOverviewTabViewModelToolbarItemsProvider> toolbarItemsProviderFactory) : base(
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

        /// <summary>
        /// The setter raises PropertyChanged, so a view bound to the main card follows its
        /// replacement after a symbol change.
        /// </summary>
        public ISymbolOverviewQuickTradeMainCardViewModel SymbolOverviewMainCardViewModel
        {
            get => _symbolOverviewQuickTradeMainCardViewModel;
            private set
            {
                _symbolOverviewQuickTradeMainCardViewModel = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// If the tab is activated before InitializeCards, the card is still null and only the flag
        /// is set; CreateCards then activates the card it builds. For example, OnActivated followed
        /// by InitializeCards gives exactly one Activate call, on the new card.
        /// </summary>
        public override void OnActivated()
        {
            SymbolOverviewMainCardViewModel?.Activate();

            _isActive = true;
        }

        /// <summary>
        /// Clears the flag so a card built while the tab is inactive stays inactive.
        /// </summary>
        public override void OnDeactivated()
        {
            SymbolOverviewMainCardViewModel?.Deactivate();

            _isActive = false;
        }
        protected override void CreateCards()
        {
            using (SystemTrace.Measure(() => "Resolve ISymbolOverviewQuickTradeMainCardViewModel"))
            {
                // Receives the context itself rather than its current symbol, unlike the base
                // cards.
                SymbolOverviewMainCardViewModel =
                    _symbolOverviewMainCardViewModelFactory.CreateForQuickTrade(SymbolContext, FavoriteButtonStatus.Enabled, StatusButtonStatus.Enabled, "symbolWindow");

                // A card rebuilt after a symbol change while the tab is shown must be activated
                // here, since OnActivated will not run again for it.
                if (_isActive)
                    SymbolOverviewMainCardViewModel?.Activate();
            }

            // The base cards are built after the main card, so the main card's PropertyChanged is
            // raised first.
            base.CreateCards();
        }

        protected override void DisposeCards()
        {
            // The main card goes first, matching its place in CreateCards; base.DisposeCards then
            // releases the shared cards.
            SymbolOverviewMainCardViewModel?.Dispose();
            base.DisposeCards();
        }
    }
}
