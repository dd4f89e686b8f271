using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices
{
    public interface IEntryPriceContextValueSource : IValueSourcePerDependency<decimal?>
    {
    }
}
