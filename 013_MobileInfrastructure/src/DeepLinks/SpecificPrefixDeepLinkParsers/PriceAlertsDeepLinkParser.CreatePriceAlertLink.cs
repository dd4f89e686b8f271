using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public partial class PriceAlertsDeepLinkParser
    {
        /// <summary>
        /// Opens the create-alert screen over the trade app, for the symbol when the link names
        /// one.
        /// </summary>
        private static IBackStackConfiguration ComposeCreatePriceAlertLink(string symbolName)
        {
            var parameters = new CreateNewAlertViewModelParameters();
            if (symbolName.HasChars())
            {
                parameters.SymbolName = symbolName;
            }

            return BackStackConfigurationFactory.TradeApp.Create<CreateNewAlertViewModel>(parameters);
        }
    }
}
