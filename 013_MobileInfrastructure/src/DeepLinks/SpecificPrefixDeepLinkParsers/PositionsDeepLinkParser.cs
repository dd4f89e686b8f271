/*
 * Maps positions paths to the trade app. "<id>/modify" goes to the modify-position screen through
 * ComposeModifyPositionLink, and a bare positions path opens the Positions tab. The modify pattern
 * is tried first. When neither matches, the null result makes the base class throw
 * InvalidDeepLinkException.
 */
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public sealed partial class PositionsDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        public const string Prefix = "positions";
        private const string RegexIdToken = "RegexIdToken";

        /// <summary>
        /// Requires the path to end right after positions, with at most one trailing slash.
        /// </summary>
        private readonly Regex _mainPositionsTabDeepLinkRegex = new Regex($"{Prefix}\\/?$");
        /// <summary>
        /// \d* allows an empty id, so "/positions//modify" matches and passes "" on. There is no
        /// end anchor, so "/positions/17/modify/x" still yields "17".
        /// </summary>
        private readonly Regex _modifyPositionDeepLinkRegex = new Regex($"{Prefix}\\/(?<RegexIdToken>\\d*)\\/modify");

        protected override Task<IBackStackConfiguration> ParseInternal(string uri,
            IPublicCancellationToken publicCancellationToken)
        {
            return Task.FromResult(TryParseModifyPositionDeepLink(uri) ?? TryParseMainPositionsTabDeepLink(uri));
        }

        private IBackStackConfiguration TryParseModifyPositionDeepLink(string uri)
        {
            var match = _modifyPositionDeepLinkRegex.Match(uri);
            if (!match.Success) return null;

            var id = match.Groups[RegexIdToken].Value;

            return ComposeModifyPositionLink(id);
        }

        private IBackStackConfiguration TryParseMainPositionsTabDeepLink(string uri)
        {
            if (!_mainPositionsTabDeepLinkRegex.IsMatch(uri)) return null;

            return ComposeMainPositionsTabLink();
        }

        private static IBackStackConfiguration ComposeMainPositionsTabLink()
        {
            var parameters = new TradeAppViewModelParameters()
            {
                DesiredTabKind = TradeTabs.Positions
            };

            return BackStackConfigurationFactory.TradeApp.Create(parameters);
        }
    }
}
