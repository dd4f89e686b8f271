/*
 * An expiry view model for modifying pending orders that also reports whether it has changes, via
 * the changes provider contract.
 */
using Common.ViewModels.ChangesTracking;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    public interface IModifyOrderExpiryViewModel : IPendingOrderExpiryViewModel, IHasChangesProvider
    {
    }
}
