/*
 * Creates a repository items filter for orders from a chart's context, choosing which orders that
 * chart shows.
 */
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trading.Orders;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Filter
{
	public interface IChartPendingOrderFilterFactory
	{
		IRepositoryItemsFilter<IOrder> Create(IChartContext chartContext);
	}
}
