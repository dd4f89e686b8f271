/*
 * The symbol price alerts tab's own type; everything comes from the base contract.
 */
namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    public interface ISymbolPriceAlertsTabViewModel : IPriceAlertsTabViewModel
    {
    }
}
