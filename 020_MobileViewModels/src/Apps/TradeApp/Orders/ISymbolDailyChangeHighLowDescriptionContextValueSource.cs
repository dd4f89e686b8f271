/*
 * Supplies the daily change, high and low description as a string; no members.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public interface ISymbolDailyChangeHighLowDescriptionContextValueSource : IValueSourcePerDependency<string>
    {
    }
}
