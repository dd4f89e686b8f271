/*
 * Types the chart pending order as a chart trade view model over orders and their entry prices.
 */
using Common.Domain.Trading.Orders;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    public interface IChartPendingOrderViewModel : IChartTradeViewModel<IPendingOrderEntryPriceViewModel, IOrder>
    {
    }
}
