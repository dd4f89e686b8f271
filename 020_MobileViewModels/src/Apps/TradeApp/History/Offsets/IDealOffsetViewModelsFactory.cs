/*
 * Creates one offset view model from a domain offset.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Deals;

namespace Mobile.ViewModels.Apps.TradeApp.History.Offsets
{
    [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
    public interface IDealOffsetViewModelsFactory
    {
        IDealOffsetViewModel CreateOffsetViewModel(IOffset offset);
    }
}
