/*
 * Builds create-alert parameters for the symbol held by the symbol context, marking the navigation
 * source as the symbol's price alert tab and keeping the screen from switching to the price alerts
 * tab after the alert is created.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ParametersFactory
{
    public class NewAlertViewModelParametersFromSymbolContextFactory : ICreateNewAlertViewModelParametersFactory
    {
        private readonly ISymbolContext _symbolContext;

        public NewAlertViewModelParametersFromSymbolContextFactory(ISymbolContext symbolContext)
        {
            this._symbolContext = symbolContext;
        }

        public CreateNewAlertViewModelParameters Create()
        {
            // The context is read on each Create call, so the parameters follow whatever symbol is
            // selected at that moment.
            var selectedSymbol = this._symbolContext.Value;

            return new CreateNewAlertViewModelParameters
            {
                SymbolName = selectedSymbol.Name,
                ShowPriceAlertsTabWhenAlertCreated = false,
                NavigationSource = CreateNewAlertViewNavigationSource.SymbolPriceAlertTab
            };
        }
    }
}
