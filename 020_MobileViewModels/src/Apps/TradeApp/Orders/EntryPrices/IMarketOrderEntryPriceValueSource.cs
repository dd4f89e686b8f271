using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices
{
    public interface IMarketOrderEntryPriceValueSource : IValueSourcePerDependency<decimal?>
    {
    }
}
