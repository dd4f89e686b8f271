/*
 * Builds an array of info item view models for a deal's commission and profit-and-loss details.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Deals;
using Mobile.ViewModels.Details;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails
{
    [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
    public interface IDealDetailsCommissionAndProfitLossItemsProvider
    {
        IInfoItemViewModel[] CreateItems(IDeal deal);
    }
}
