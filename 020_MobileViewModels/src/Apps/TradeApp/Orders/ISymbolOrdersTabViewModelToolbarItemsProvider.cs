/*
 * Toolbar provider for the symbol orders tab, built on the orders provider type.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public interface ISymbolOrdersTabViewModelToolbarItemsProvider : IOrdersTabViewModelToolbarItemsProvider
    {
    }
}
