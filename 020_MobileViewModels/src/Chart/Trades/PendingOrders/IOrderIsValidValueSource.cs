/*
 * Types order validity as a per-dependency boolean value source.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    public interface IOrderIsValidValueSource : IValueSourcePerDependency<bool>
    {
    }
}
