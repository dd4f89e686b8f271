/*
 * Disposable collection of the pending orders for a chart, held as repository items.
 */
using System;
using Common.Domain.Repositories.Collections;
using Common.Domain.Trading.Orders;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
	public interface IChartPendingOrderCollection: IDisposable
	{
		IRepositoryItems<IOrder> Items { get; }
	}
}
