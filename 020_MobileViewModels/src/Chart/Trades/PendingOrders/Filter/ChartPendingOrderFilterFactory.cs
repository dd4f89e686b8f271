/*
 * Single shared factory that makes a new pending-order filter bound to a given chart context.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Filter
{
    [Export(InstanceKind.Single, "Chart", typeof(global::Mobile.ViewModels.Chart.Trades.PendingOrders.Filter.IChartPendingOrderFilterFactory))]
    public class ChartPendingOrderFilterFactory : IChartPendingOrderFilterFactory
    {
        public Common.Domain.Repositories.Collections.Filtering.IRepositoryItemsFilter<Common.Domain.Trading.Orders.IOrder> Create(IChartContext chartContext)
        {
            return new ChartPendingOrderFilter(chartContext);
        }
    }
}
