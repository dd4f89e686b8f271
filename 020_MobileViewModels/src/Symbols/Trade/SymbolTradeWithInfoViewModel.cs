/*
 * Builds a complete symbol trade screen. It creates one size context for the symbol, a size
 * persistence service bound to it, a header, a trade view model, and a command that opens the
 * order creation screen. The header and trade view models receive the same size context instance,
 * so a size change seen by one is seen by the other. Activate and Deactivate go to both children,
 * header first, and Dispose releases everything this class created.
 */
using Common.Domain.Application.Ready;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.GuiSettings.Extensions;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Symbols.Trade
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolTradeWithInfoViewModel))]
    public class SymbolTradeWithInfoViewModel : ViewModel, ISymbolTradeWithInfoViewModel
    {
        private readonly ISizePersistenceService _sizePersistenceService;

        public SymbolTradeWithInfoViewModel(ISymbolContext symbolContext,
            FavoriteButtonStatus favoriteButtonStatus,
            StatusButtonStatus statusButtonStatus,
            string methodName,
            ISymbolTradeViewModelFactory symbolTradeViewModelFactory,
            ISizeContextFactory sizeContextFactory,
            ISizePersistenceServiceFactory sizePersistenceServiceFactory,
            ISymbolTradeHeaderViewModelFactory symbolTradeHeaderViewModelFactory,
            INavigationCommandFactory navigationCommandFactory, INavigationService navigationService)
        {
            // Created from the symbol value current at construction and owned by this screen; it
            // is not rebuilt if the symbol context later changes.
            ISizeContext sizeContext = sizeContextFactory.Create(symbolContext.Value);
            // Kept in a field so it can be disposed; it is tied to the same size context that both
            // children receive.
            _sizePersistenceService = sizePersistenceServiceFactory.Create(sizeContext, symbolContext);
            
            SymbolTradeHeaderViewModel = symbolTradeHeaderViewModelFactory.Create(symbolContext, sizeContext,
                favoriteButtonStatus, statusButtonStatus);

            TradeViewModel = symbolTradeViewModelFactory.Create(symbolContext, sizeContext, methodName);

            NavigateToNewOrderScreenCommand = navigationCommandFactory.Create(() =>
            {
                // The symbol name is read when the command runs, not when it is built, so it
                // reflects the symbol context's value at that moment; after the order is placed,
                // the created screen navigates back.
                navigationService.Push(typeof(CreateOrderViewModel),
                    new CreateOrderViewModelParameters
                    {
                        AfterPlaceOrderNavigationAction = AfterPlaceOrderNavigationAction.NavigateBack,
                        SymbolName = symbolContext.Value.Name
                    });
            });
        }

        public void Activate()
        {
            SymbolTradeHeaderViewModel.Activate();
            TradeViewModel.Activate();
        }

        public void Deactivate()
        {
            SymbolTradeHeaderViewModel.Deactivate();
            TradeViewModel.Deactivate();
        }

        public ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }

        public ISymbolTradeViewModel TradeViewModel { get; }

        public INavigationCommand NavigateToNewOrderScreenCommand { get; }

        /// <summary>
        /// Children go first, then the persistence service and the command; each was created in the
        /// constructor, so none is null.
        /// </summary>
        public void Dispose()
        {
            SymbolTradeHeaderViewModel.Dispose();
            TradeViewModel.Dispose();
            _sizePersistenceService.Dispose();
            NavigateToNewOrderScreenCommand.Dispose();
        }
    }
}
