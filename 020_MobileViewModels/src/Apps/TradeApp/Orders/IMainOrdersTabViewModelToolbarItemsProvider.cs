/*
 * Toolbar provider for the main orders tab, built on the orders provider type.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public interface IMainOrdersTabViewModelToolbarItemsProvider : IOrdersTabViewModelToolbarItemsProvider
    {
    }
}
