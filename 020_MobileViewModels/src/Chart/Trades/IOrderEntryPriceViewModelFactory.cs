/*
 * Fixes the trade entry price factory to orders, producing pending order entry price view models.
 */
using Common.Domain.Trading.Orders;
using Mobile.ViewModels.Chart.Trades.PendingOrders;

namespace Mobile.ViewModels.Chart.Trades
{
    public interface IOrderEntryPriceViewModelFactory : ITradeEntryPriceViewModelFactory<IOrder, IPendingOrderEntryPriceViewModel>
    {
    }
}
