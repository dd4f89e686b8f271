/*
 * An entry price view model for modifying orders that also reports whether it has changes, through
 * the changes provider contract.
 */
using Common.ViewModels.ChangesTracking;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    public interface IModifyOrderEntryPriceViewModel : IEntryPriceViewModel, IHasChangesProvider
    {
    }
}
