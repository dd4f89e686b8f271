/*
 * Defines the main pending-orders tab by configuring the shared orders tab base with two choices
 * and passing every injected service straight through. The base receives a filter over the pending
 * order repository and a parameters factory for its create action. The class adds no members of
 * its own, so listing, cancelling, loading status and toolbar behaviour come from
 * OrdersTabViewModelBase.
 */
using Core.Container;
using Core.Container.Attributes;
using Common.Domain.Trade;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trading.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.ParametersFactory;
using Common.ViewModels.Collections;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// Pending orders tab that lists every order except market orders, whose create action opens
    /// order entry with no symbol chosen.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IMainOrdersTabViewModel), typeof(MainOrdersTabViewModel))]
    public class MainOrdersTabViewModel : OrdersTabViewModelBase, IMainOrdersTabViewModel
    {
        /// <summary>
        /// The relay filter keeps an order only when its OrderType differs from Market. A limit
        /// order in the pending repository is listed, while a market order there is hidden. Each
        /// tab instance gets its own filter and parameters factory, created here rather than
        /// injected.
        /// </summary>
        public MainOrdersTabViewModel(IPendingOrderRepository pendingOrderRepository,
                                      IDialogService dialogService,
                                      ICancelPendingOrdersService cancelPendingOrdersService,
                                      IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
                                      IFactory<IOrder, IOrderViewModel> viewModelFactory,
                                      IViewModelCollectionFactory viewModelCollectionFactory,
                                      IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
                                      ICreateOrderActionButtonCommandFactory createOrderActionButtonCommandFactory,
                                      IFactory<IMainOrdersTabViewModelToolbarItemsProvider> ordersTabViewModelToolbarItemsProvider)
            : base(new RepositoryItemsRelayFilter<IOrder>(order => order.OrderType != OrderType.Market),
                   new NotSpecifiedSymbolCreateLimitOrderParametersFactory(),
                   pendingOrderRepository,
                   dialogService,
                   cancelPendingOrdersService,
                   loadingStatusViewModelFactory,
                   viewModelFactory,
                   viewModelCollectionFactory,
                   filteredRepositoryItemsCollectionFactory,
                   createOrderActionButtonCommandFactory, 
                   ordersTabViewModelToolbarItemsProvider)
        {
        }
    }
}
