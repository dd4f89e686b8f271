/*
 * Where to go after an order is placed: positions, orders, or back.
 * IAfterOrderPlaceNavigationService takes one of these.
 */
namespace Mobile.ViewModels.Navigation
{
    public enum AfterPlaceOrderNavigationAction
    {
        NavigateToPositions,
        NavigateToOrders,
        NavigateBack
    }
}
