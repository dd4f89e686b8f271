/*
 * Chart filter for pending orders: an order passes only when orders are set visible on the chart
 * and matches the chart's symbol.
 */
using Mobile.ViewModels.Chart.Context;
using System;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Filter
{
    public class ChartPendingOrderFilter : Common.Domain.Repositories.Collections.Filtering.IRepositoryItemsFilter<Common.Domain.Trading.Orders.IOrder>
    {
        private readonly IChartContext _chartContext;

        public ChartPendingOrderFilter(IChartContext chartContext)
        {
            _chartContext = chartContext;
        }

        public event Action Changed;

        public bool MatchesTheFilter(Common.Domain.Trading.Orders.IOrder order)
        {
            // All three must hold: pending orders are Visible, the chart options include Orders,
            // and the symbol name matches exactly; the option value is read from the context's
            // main-thread value.
            return _chartContext.PendingOrdersVisibility == PendingOrdersVisibilityMode.Visible &&
                   _chartContext.ThreadSafeChartContext.ChartOptionContext.MainThreadValue.HasFlag(ChartOption.Orders) &&
                   order.SymbolName == _chartContext.SymbolName;
        }
    }
}
