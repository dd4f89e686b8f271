/*
 * Creates a per-dependency value source of the formatted size string for a pending order.
 */
using Common.Domain.Trading.Orders;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.Details
{
	public interface IFormattedOrderSizeValueSourceFactory
	{
		Common.Domain.ValueSources.IValueSourcePerDependency<string> Create(IOrder order);
	}
}
