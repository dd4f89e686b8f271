/*
 * Registered as a single instance, this factory holds no state and returns a new
 * OrderIsValidValueSource on every call. Each caller owns what it gets and must dispose it.
 */
using Common.Domain.Trading.Orders;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    [Export(InstanceKind.Single, "Chart", typeof(IOrderIsValidValueSourceFactory))]
    public class OrderIsValidValueSourceFactory : IOrderIsValidValueSourceFactory
    {
        public IOrderIsValidValueSource Create(IOrder order, IEntryPriceValidatableValueSource entryPriceValidatableValueSource)
        {
            return new OrderIsValidValueSource(order, entryPriceValidatableValueSource);
        }
    }
}
