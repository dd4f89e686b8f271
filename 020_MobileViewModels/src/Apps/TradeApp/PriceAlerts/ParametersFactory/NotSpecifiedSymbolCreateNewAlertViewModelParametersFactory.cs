/*
 * Builds create-alert parameters with SymbolName left unset, the main price alert tab as
 * navigation source, and no switch to the price alerts tab after creation.
 */
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ParametersFactory
{
    public class NotSpecifiedSymbolCreateNewAlertViewModelParametersFactory : ICreateNewAlertViewModelParametersFactory
    {
        public CreateNewAlertViewModelParameters Create()
        {
            return new CreateNewAlertViewModelParameters
            {
                ShowPriceAlertsTabWhenAlertCreated = false,
                NavigationSource = CreateNewAlertViewNavigationSource.MainPriceAlertTab
            };
        }
    }
}
