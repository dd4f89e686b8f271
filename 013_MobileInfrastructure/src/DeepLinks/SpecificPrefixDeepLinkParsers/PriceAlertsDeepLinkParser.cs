/*
 * Maps price-alerts paths to the trade app. A bare price-alerts path opens the PriceAlerts tab.
 * price-alerts/create, optionally followed by a symbol, goes through ComposeCreatePriceAlertLink.
 * The main-tab pattern is tried before the create pattern. If both return null, the base class
 * rejects the link as an invalid deep link.
 */
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public partial class PriceAlertsDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        public const string Prefix = "price-alerts";
        public const string Create = "create";
        private const string SymbolGroupName = "symbol";

        /// <summary>
        /// Everything after the slash that follows create is captured greedily as the symbol,
        /// slashes included. "/price-alerts/create" alone matches with an empty symbol, which is
        /// passed on as "".
        /// </summary>
        private readonly Regex _createPriceAlertsTabDeepLinkRegex =
            new Regex($"{Prefix}\\/{Create}(\\/(?<symbol>.*))?");

        private readonly Regex _mainPriceAlertsTabDeepLinkRegex = new Regex($"{Prefix}\\/?$");

        protected override Task<IBackStackConfiguration> ParseInternal(string uri,
            IPublicCancellationToken publicCancellationToken)
        {
            return Task.FromResult(TryParseMainPriceAlertsTabDeepLink(uri) 
                                   ?? TryParseCreatePriceAlertDeepLink(uri));
        }

        private IBackStackConfiguration TryParseMainPriceAlertsTabDeepLink(string uri)
        {
            if (!_mainPriceAlertsTabDeepLinkRegex.IsMatch(uri)) return null;

            return ComposeMainPriceAlertsTabLink();
        }

        private IBackStackConfiguration TryParseCreatePriceAlertDeepLink(string uri)
        {
            var match = _createPriceAlertsTabDeepLinkRegex.Match(uri);
            if (!match.Success) return null;

            return ComposeCreatePriceAlertLink(match.Groups[SymbolGroupName].Value);
        }

        private static IBackStackConfiguration ComposeMainPriceAlertsTabLink()
        {
            var parameters = new TradeAppViewModelParameters()
            {
                DesiredTabKind = TradeTabs.PriceAlerts
            };

            return BackStackConfigurationFactory.TradeApp.Create(parameters);
        }
    }
}
