/*
 * Holds a nullable navigation action to run after an order is placed, so the action can be left
 * unset.
 */
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public interface IAfterPlaceOrderNavigationActionContext
    {
        AfterPlaceOrderNavigationAction? Action { get; set; }
    }
}
