/*
 * Creates an order validity value source from the order and its entry price validatable value
 * source.
 */
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Common.Domain.Trading.Orders;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
	public interface IOrderIsValidValueSourceFactory
	{
		IOrderIsValidValueSource Create(IOrder order, IEntryPriceValidatableValueSource entryPriceValidatableValueSource);
	}
}
