/*
 * Symbol price alerts toolbar provider; extends the tab provider directly, with no intermediate
 * type.
 */
namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    public interface ISymbolPriceAlertsTabViewModelToolbarItemsProvider : ITabViewModelToolbarItemsProvider
    {
    }
}
