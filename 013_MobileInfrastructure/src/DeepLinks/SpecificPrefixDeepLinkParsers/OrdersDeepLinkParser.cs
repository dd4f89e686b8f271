/*
 * Maps orders paths to the trade app. A bare orders path opens the Orders tab.
 * create-market-order, create-stop-order or create-limit-order opens the create-order screen on
 * the matching tab, optionally with a symbol. Checks run in a fixed order (main tab, then market,
 * stop, limit), and the first non-null result wins. No match gives null, and the base class then
 * throws InvalidDeepLinkException.
 */
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public class OrdersDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        public const string Prefix = "orders";

        public const string CreateMarketOrder = "create-market-order";

        private const string SymbolGroupName = "symbol";
        private const string CreateLimitOrder = "create-limit-order";
        private const string CreateStopOrder = "create-stop-order";

        /// <summary>
        /// The optional group greedily captures everything after the next slash, further slashes
        /// included. Without that slash the symbol group is empty. There is no end anchor, so
        /// trailing text directly after the order name still matches.
        /// </summary>
        private readonly Regex _createLimitOrderTabDeepLinkRegex = new Regex($"{Prefix}\\/{CreateLimitOrder}(\\/(?<symbol>.*))?");
        private readonly Regex _createMarketOrderTabDeepLinkRegex = new Regex($"{Prefix}\\/{CreateMarketOrder}(\\/(?<symbol>.*))?");
        private readonly Regex _createStopOrderTabDeepLinkRegex = new Regex($"{Prefix}\\/{CreateStopOrder}(\\/(?<symbol>.*))?");
        /// <summary>
        /// Matches only when the path ends right after orders, with at most one trailing slash.
        /// This leaves "/orders/create-market-order" to the create-order checks.
        /// </summary>
        private readonly Regex _mainOrdersTabDeepLinkRegex = new Regex($"{Prefix}\\/?$");

        protected override Task<IBackStackConfiguration> ParseInternal(string uri,
            IPublicCancellationToken publicCancellationToken)
        {
            return Task.FromResult(TryParseMainOrdersTabDeepLink(uri) 
                ?? TryParseCreateOrderDeepLink(uri));
        }

        private IBackStackConfiguration TryParseMainOrdersTabDeepLink(string uri)
        {
            if (!_mainOrdersTabDeepLinkRegex.IsMatch(uri)) return null;

            return ComposeMainOrdersTabLink();
        }

        private IBackStackConfiguration TryParseCreateOrderDeepLink(string uri)
        {
            return TryParseCreateMarketOrderDeepLink(uri) 
                   ?? TryParseCreateStopOrderDeepLink(uri) 
                   ?? TryParseCreateLimitOrderDeepLink(uri);
        }

        private IBackStackConfiguration TryParseCreateMarketOrderDeepLink(string uri)
        {
            return TryParseCreateOrderDeepLink(uri, _createMarketOrderTabDeepLinkRegex, CreateOrderTabKind.Market);
        }
        
        private IBackStackConfiguration TryParseCreateStopOrderDeepLink(string uri)
        {
            return TryParseCreateOrderDeepLink(uri, _createStopOrderTabDeepLinkRegex, CreateOrderTabKind.Stop);
        }
        
        private IBackStackConfiguration TryParseCreateLimitOrderDeepLink(string uri)
        {
            return TryParseCreateOrderDeepLink(uri, _createLimitOrderTabDeepLinkRegex, CreateOrderTabKind.Limit);
        }

        /// <summary>
        /// Shared by the three order kinds; only the regex and tab kind differ. Example:
        /// "/orders/create-stop-order/ABC" fails the market regex and matches the stop regex. It
        /// captures "ABC" and yields the Stop tab with that symbol.
        /// </summary>
        private IBackStackConfiguration TryParseCreateOrderDeepLink(string uri, Regex regex, CreateOrderTabKind tabKind)
        {
            var match = regex.Match(uri);
            if (!match.Success) return null;

            var symbolName = match.Groups[SymbolGroupName].Value;

            return ComposeCreateOrderLink(tabKind, symbolName);
        }

        private static IBackStackConfiguration ComposeMainOrdersTabLink()
        {
            var parameters = new TradeAppViewModelParameters()
            {
                DesiredTabKind = TradeTabs.Orders
            };

            return BackStackConfigurationFactory.TradeApp.Create(parameters);
        }

        private static IBackStackConfiguration ComposeCreateOrderLink(CreateOrderTabKind tabKind, string symbolName)
        {
            var parameters = new CreateOrderViewModelParameters();

            // SymbolName is set only when HasChars accepts the captured text. A link without a
            // symbol keeps whatever value the new parameters object starts with.
            if (symbolName.HasChars()) parameters.SymbolName = symbolName;

            parameters.DesiredTabKind = tabKind;

            return BackStackConfigurationFactory.TradeApp.Create<CreateOrderViewModel>(parameters);
        }
    }
}
