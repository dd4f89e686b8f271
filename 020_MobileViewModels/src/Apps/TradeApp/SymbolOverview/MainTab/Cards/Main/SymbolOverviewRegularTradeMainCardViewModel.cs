/*
 * Builds the regular trade main card around one size context made for the current symbol, which
 * the size persistence service and the header receive. The regular trade view model is built from
 * the symbol context alone, without the size context. Only the header is activated and
 * deactivated, while Dispose releases the trade view model, the header and the persistence
 * service.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolOverviewRegularTradeMainCardViewModel))]
    public class SymbolOverviewRegularTradeMainCardViewModel : ViewModel, ISymbolOverviewRegularTradeMainCardViewModel
    {
        private readonly ISizePersistenceService _sizePersistenceService;

        public SymbolOverviewRegularTradeMainCardViewModel(ISymbolContext symbolContext, FavoriteButtonStatus favoriteButtonStatus, StatusButtonStatus statusButtonStatus,
            IFactory<ISymbolContext, ISymbolRegularTradeViewModel> symbolRegularTradeViewModelFactory, ISizeContextFactory sizeContextFactory, ISizePersistenceServiceFactory sizePersistenceServiceFactory, ISymbolTradeHeaderViewModelFactory symbolTradeHeaderViewModelFactory)
        {
            var sizeContext = sizeContextFactory.Create(symbolContext.Value);

            // Kept only so that Dispose can release it.
            _sizePersistenceService = sizePersistenceServiceFactory.Create(sizeContext, symbolContext);

            SymbolTradeHeaderViewModel = symbolTradeHeaderViewModelFactory.Create(symbolContext, sizeContext, favoriteButtonStatus, statusButtonStatus);

            // This view model does not receive sizeContext and is never activated or deactivated
            // here; this card touches it again only in Dispose below.
            TradeViewModel = symbolRegularTradeViewModelFactory.Create(symbolContext);
        }

        public ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }

        public ISymbolRegularTradeViewModel TradeViewModel { get; }

        public void Activate()
        {
            SymbolTradeHeaderViewModel.Activate();
        }

        public void Deactivate()
        {
            SymbolTradeHeaderViewModel.Deactivate();
        }

        public void Dispose()
        {
            TradeViewModel.Dispose();
            SymbolTradeHeaderViewModel.Dispose();

            _sizePersistenceService.Dispose();
        }
    }
}
