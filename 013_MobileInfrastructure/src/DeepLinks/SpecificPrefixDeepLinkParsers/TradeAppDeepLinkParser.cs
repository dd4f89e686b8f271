/*
 * Opens the trade app on the tab given at construction and ignores both the uri and the
 * cancellation token, so the factory keeps one instance per tab-specific prefix.
 */
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Navigation;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public class TradeAppDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        private readonly TradeTabs _tabKind;

        public TradeAppDeepLinkParser(TradeTabs tabKind)
        {
            _tabKind = tabKind;
        }

        protected override Task<IBackStackConfiguration> ParseInternal(string uri, IPublicCancellationToken cancellationToken)
        {
            var parameters = new TradeAppViewModelParameters { DesiredTabKind = _tabKind };
            // Completes synchronously; no work is awaited.
            return Task.FromResult(BackStackConfigurationFactory.TradeApp.Create(parameters));
        }
    }
}
