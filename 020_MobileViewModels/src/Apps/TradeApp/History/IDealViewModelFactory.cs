/*
 * Wraps one historical trade in a deal row view model through Create.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Trading.History;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
    public interface IDealViewModelFactory
    {
        IDealViewModel Create(IHistoricalTrade historicalTrade);
    }
}
