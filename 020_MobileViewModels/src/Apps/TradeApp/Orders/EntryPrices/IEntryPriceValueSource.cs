using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices
{
    /// <summary>
    /// The price an order is expected to open at, or null while none is known.
    /// </summary>
    public interface IEntryPriceValueSource : IValueSourcePerDependency<decimal?>
    {
    }
}
