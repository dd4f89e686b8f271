/*
 * Lists the four tab kinds offered when creating an order.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public enum CreateOrderTabKind
    {
        Market,
        Limit,
        Stop,
        StopLimit,
    }
}
