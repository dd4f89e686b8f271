/*
 * Builds the quick trade main card around one size context made for the current symbol. The size
 * persistence service, the header and the quick trade view model all receive that context, so they
 * share it. Activation and deactivation go to the trade view model first and then the header, and
 * Dispose releases both plus the persistence service.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolOverviewQuickTradeMainCardViewModel))]
    public class SymbolOverviewQuickTradeMainCardViewModel : ViewModel, ISymbolOverviewQuickTradeMainCardViewModel
    {
        private readonly ISizePersistenceService _sizePersistenceService;

        public SymbolOverviewQuickTradeMainCardViewModel(
            ISymbolContext symbolContext,
            FavoriteButtonStatus favoriteButtonStatus,
            StatusButtonStatus statusButtonStatus,
            string methodName,
            ISymbolQuickTradeViewModelFactory symbolQuickTradeViewModelFactory,
            ISizeContextFactory sizeContextFactory,
            ISizePersistenceServiceFactory sizePersistenceServiceFactory,
            ISymbolTradeHeaderViewModelFactory symbolTradeHeaderViewModelFactory)
        {
            // Created once from the symbol held at construction and passed to all three objects
            // below.
            var sizeContext = sizeContextFactory.Create(symbolContext.Value);

            // Kept only so that Dispose can release it; nothing else in this class calls it.
            _sizePersistenceService = sizePersistenceServiceFactory.Create(sizeContext, symbolContext);

            SymbolTradeHeaderViewModel = symbolTradeHeaderViewModelFactory.Create(symbolContext, sizeContext, favoriteButtonStatus, statusButtonStatus);

            TradeViewModel = symbolQuickTradeViewModelFactory.Create(symbolContext, sizeContext, methodName);
        }

        public ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }

        public ISymbolQuickTradeViewModel TradeViewModel { get; }

        public void Activate()
        {
            TradeViewModel.Activate();
            SymbolTradeHeaderViewModel.Activate();
        }

        public void Deactivate()
        {
            TradeViewModel.Deactivate();
            SymbolTradeHeaderViewModel.Deactivate();
        }

        public void Dispose()
        {
            // Disposes the two view models first and the persistence service last.
            TradeViewModel.Dispose();
            SymbolTradeHeaderViewModel.Dispose();

            _sizePersistenceService.Dispose();
        }
    }
}
