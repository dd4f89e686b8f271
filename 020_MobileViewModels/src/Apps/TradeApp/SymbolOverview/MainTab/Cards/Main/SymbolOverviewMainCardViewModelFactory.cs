/*
 * A single shared factory holds the dependencies for the symbol overview main card and passes them
 * into a new quick trade or regular trade card on each call. Callers supply the values for each
 * card: the symbol context, the favorite and status button states and, for quick trade, a method
 * name that is passed on to the quick trade view model factory. Each card then creates its own
 * size context, size persistence service, header and trade view model from these factories.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Elronex;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main
{
    [Export(InstanceKind.Single, typeof(ISymbolOverviewMainCardViewModelFactory))]
    public class SymbolOverviewMainCardViewModelFactory : ISymbolOverviewMainCardViewModelFactory
    {
        /// <summary>
        /// These factories are shared by every card that this single instance creates.
        /// </summary>
        private readonly ISizeContextFactory _sizeContextFactory;
        private readonly ISizePersistenceServiceFactory _sizePersistenceServiceFactory;
        private readonly ISymbolQuickTradeViewModelFactory _symbolQuickTradeViewModelFactory;
        private readonly IFactory<ISymbolContext, ISymbolRegularTradeViewModel> _symbolRegularTradeViewModelFactory;
        private readonly ISymbolTradeHeaderViewModelFactory _symbolTradeHeaderViewModelFactory;

        public SymbolOverviewMainCardViewModelFactory(ISizeContextFactory sizeContextFactory,
            ISizePersistenceServiceFactory sizePersistenceServiceFactory,
            IFactory<ISymbolContext, ISymbolRegularTradeViewModel> symbolRegularTradeViewModelFactory,
            ISymbolQuickTradeViewModelFactory symbolQuickTradeViewModelFactory,
            ISymbolTradeHeaderViewModelFactory symbolTradeHeaderViewModelFactory)
        {
            _sizeContextFactory = sizeContextFactory;
            _sizePersistenceServiceFactory = sizePersistenceServiceFactory;
            _symbolRegularTradeViewModelFactory = symbolRegularTradeViewModelFactory;
            _symbolQuickTradeViewModelFactory = symbolQuickTradeViewModelFactory;
            _symbolTradeHeaderViewModelFactory = symbolTradeHeaderViewModelFactory;
        }

        public ISymbolOverviewQuickTradeMainCardViewModel CreateForQuickTrade(
            ISymbolContext symbolContext,
            FavoriteButtonStatus favoriteButtonStatus,
            StatusButtonStatus statusButtonStatus,
            string methodName)
        {
            // The card is built with new rather than taken from the container, so the caller's
            // values for this card can be passed straight to its constructor.
            return new SymbolOverviewQuickTradeMainCardViewModel(symbolContext, favoriteButtonStatus, statusButtonStatus, methodName,
                _symbolQuickTradeViewModelFactory, _sizeContextFactory, _sizePersistenceServiceFactory, _symbolTradeHeaderViewModelFactory);
        }

        public ISymbolOverviewRegularTradeMainCardViewModel CreateForRegularTrade(
            ISymbolContext symbolContext,
            FavoriteButtonStatus favoriteButtonStatus,
            StatusButtonStatus statusButtonStatus)
        {
            // Regular trade takes no method name, and it gets the generic factory keyed on the
            // symbol context instead of the quick trade factory.
            return new SymbolOverviewRegularTradeMainCardViewModel(symbolContext, favoriteButtonStatus, statusButtonStatus,
                _symbolRegularTradeViewModelFactory, _sizeContextFactory, _sizePersistenceServiceFactory, _symbolTradeHeaderViewModelFactory);
        }
    }
}
