/*
 * Gives the order entry price validatable source its own type over the shared entry price
 * contract.
 */
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice
{
    public interface IOrderEntryPriceValidatableValueSource : IEntryPriceValidatableValueSource
    {
    }
}
