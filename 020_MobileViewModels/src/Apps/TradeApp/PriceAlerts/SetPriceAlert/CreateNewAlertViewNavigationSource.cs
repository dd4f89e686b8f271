/*
 * Lists three places from which the create-alert view can be opened.
 */
namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    public enum CreateNewAlertViewNavigationSource
    {
        MainMenu,
        MainPriceAlertTab,
        SymbolPriceAlertTab
    }
}
