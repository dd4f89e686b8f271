/*
 * Contract that returns the tab kind to select when a given tab kind is requested.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public interface ICreateOrderSelectedTabProvider
    {
        CreateOrderTabKind GetSelectedTabKind(CreateOrderTabKind desiredTabKind);
    }
}
