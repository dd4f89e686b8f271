/*
 * Chart view model for a single pending order. It reuses ChartTradeViewModelBase with the
 * pending-order entry price and protection types. The stop-loss and take-profit protections are
 * built from the order itself inside the base constructor call. A long tap opens the modify screen
 * for that order.
 */
using Common.Domain.Trading.Orders;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Mobile.Domain.Protection;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice;
using Mobile.ViewModels.Chart.Trades.PendingOrders.Protection;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IChartPendingOrderViewModel))]
    public class ChartPendingOrderViewModel :
        ChartTradeViewModelBase<IPendingOrderEntryPriceViewModel, IOrder, IPendingOrderProtection>,
        IChartPendingOrderViewModel
    {
        /// <summary>
        /// The protections are created while the base constructor arguments are evaluated, before
        /// this body runs, stop-loss first and take-profit second; the body itself adds nothing.
        /// </summary>
        public ChartPendingOrderViewModel(INavigationService navigationService, IOrder order, IPanelContext panelContext, IOrderEntryPriceViewModelFactory entryPriceLineViewModelFactory,
            IPendingOrderProtectionFactory pendingOrderProtectionFactory,
            IChartPendingOrderProtectionViewModelFactory chartPendingOrderProtectionViewModelFactory,
            IFactory<IOrder, IOrderEntryPriceValidatableValueSource> orderEntryPriceValueSourceFactory,
            IDevFailService devFailService) : base(navigationService, order, panelContext, entryPriceLineViewModelFactory,
            pendingOrderProtectionFactory.CreateStopLossProtection(order),
            pendingOrderProtectionFactory.CreateTakeProfitProtection(order),
            chartPendingOrderProtectionViewModelFactory, orderEntryPriceValueSourceFactory, devFailService)
        {
            
        }

        public override void HandleLongTap()
        {
            // Trade comes from the base class and is the trade the base was built with. Its Id is
            // the only field set on the parameters.
            var parameters = new ModifyPendingOrderViewModelParameters
            {
                OrderId = Trade.Id,
            };
            
            NavigationService.Push(typeof(ModifyPendingOrderViewModel), parameters);
        }
    }
}
