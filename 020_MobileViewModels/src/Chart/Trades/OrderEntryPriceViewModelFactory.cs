/*
 * Single-instance factory that builds the entry-price line view model for a pending order. It
 * keeps the details factory, order command factory and trading command service it receives once,
 * and each Create call makes a new PendingOrderEntryPriceViewModel from the per-order arguments
 * plus those shared services, so every order on every panel gets its own line.
 */
using Common.Domain.Trading;
using Common.Domain.Trading.Orders;
using Common.ViewModels.Orders.Factories;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Trades
{
    [Export(InstanceKind.Single, "Chart", typeof(IOrderEntryPriceViewModelFactory))]
    public class OrderEntryPriceViewModelFactory: IOrderEntryPriceViewModelFactory
    {
        private readonly IOrderCommandFactory _orderCommandFactory;
        private readonly IFactory<IOrder, IPanelContext, IPendingOrderDetailsViewModel> _pendingOrderDetailsViewModelFactory;
        private readonly ITradingCommandService _tradingCommandService;

        public OrderEntryPriceViewModelFactory(
            IFactory<IOrder, IPanelContext, IPendingOrderDetailsViewModel> pendingOrderDetailsViewModelFactory,
            IOrderCommandFactory orderCommandFactory,
            ITradingCommandService tradingCommandService)
        {
            _pendingOrderDetailsViewModelFactory = pendingOrderDetailsViewModelFactory;
            _orderCommandFactory = orderCommandFactory;
            _tradingCommandService = tradingCommandService;
        }

        public IPendingOrderEntryPriceViewModel Create(
            IOrder order,
            IPanelContext panelContext,
            IEntryPriceValidatableValueSource entryPriceValidatableValueSource)
        {
            // The entry-price source comes from the trade view model, which hands the same
            // instance to the order's protections.
            return new PendingOrderEntryPriceViewModel(order, panelContext, entryPriceValidatableValueSource, _pendingOrderDetailsViewModelFactory, _orderCommandFactory, _tradingCommandService);
        }
    }
}
