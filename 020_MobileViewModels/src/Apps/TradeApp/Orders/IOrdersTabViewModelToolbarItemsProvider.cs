/*
 * Intermediate toolbar provider type that the main and symbol orders providers extend.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public interface IOrdersTabViewModelToolbarItemsProvider : ITabViewModelToolbarItemsProvider
    {
    }
}
