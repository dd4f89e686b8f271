/*
 * Narrows the orders tab to the non-market orders of one symbol, taken from a shared symbol
 * context. The filter reads the context's current symbol name each time it runs, so a symbol
 * change only requires refreshing the filtered collection. The action button builds new limit
 * orders from parameters taken from the same context.
 */
using Core.Container;
using Core.Container.Attributes;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trade;
using Common.Domain.Trading.Orders;
using Common.ViewModels.Collections;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.ParametersFactory;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolOrdersTabViewModel), typeof(SymbolOrdersTabViewModel))]
    public class SymbolOrdersTabViewModel : OrdersTabViewModelBase, ISymbolOrdersTabViewModel
    {
        private readonly ISymbolContext _symbolContext;

        /// <summary>
        /// For example, with the context on symbol A, a limit order on A passes the filter, but a
        /// market order on A or any order on another symbol does not.
        /// </summary>
        public SymbolOrdersTabViewModel(ISymbolContext symbolContext,
            IPendingOrderRepository pendingOrderRepository,
            IDialogService dialogService,
            ICancelPendingOrdersService cancelPendingOrdersService,
            IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
            IFactory<IOrder, IOrderViewModel> viewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            ICreateOrderActionButtonCommandFactory createOrderActionButtonCommandFactory,
            IFactory<ISymbolOrdersTabViewModelToolbarItemsProvider> symbolOrdersTabViewModelToolbarItemsProvider)
            : base(new RepositoryItemsRelayFilter<IOrder>(o =>
                    o.SymbolName == symbolContext.Value.Name && o.OrderType != OrderType.Market),
                  
                new CreateLimitOrderParametersFromSymbolContextFactory(symbolContext),
                
                pendingOrderRepository,
                dialogService,
                cancelPendingOrdersService,
                loadingStatusViewModelFactory,
                viewModelFactory,
                viewModelCollectionFactory,
                filteredRepositoryItemsCollectionFactory,
                createOrderActionButtonCommandFactory,
                symbolOrdersTabViewModelToolbarItemsProvider)
        {
            _symbolContext = symbolContext;

            // Detached in Dispose before base.Dispose runs.
            _symbolContext.ValueChanged += SymbolContextOnUpdated;
        }

        /// <summary>
        /// Re-runs the filter on the existing collection, so the tab's collections and commands are
        /// kept.
        /// </summary>
        private void SymbolContextOnUpdated()
        {
            FilteredOrders.Refresh();
        }

        public override void Dispose()
        {
            _symbolContext.ValueChanged -= SymbolContextOnUpdated;
            base.Dispose();
        }
    }
}
