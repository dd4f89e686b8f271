/*
 * Turns uris under the "symbols" prefix into trade-app navigation configurations. ParseInternal
 * tries four patterns in a fixed order: main watchlists tab, filter, add to watchlist, then symbol
 * info. The first pattern that matches supplies the result; if none match, the task's result is
 * null. Each pattern is anchored only at the end and allows one trailing slash.
 */
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Navigation;
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public class SymbolDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        /// <summary>
        /// Public so the parser factory registers this parser under the same string the patterns
        /// are built from.
        /// </summary>
        public const String Prefix = "symbols";

        private const string SymbolInfo = "info";
        private const string AddSymbolsToWatchList = "add";
        private const string Filter = "filter";
        private const string SymbolGroupName = "symbol";

        /// <summary>
        /// There is no start anchor, so text before "symbols" is allowed: "x/symbols/add" matches
        /// as well.
        /// </summary>
        private readonly Regex _addSymbolsToWatchListRegex = new Regex($"{Prefix}\\/{AddSymbolsToWatchList}\\/?$");
        /// <summary>
        /// TryParseFindSymbolLink does not read the captured symbol group; only the match matters.
        /// </summary>
        private readonly Regex _filterSymbolsRegex = new Regex($"{Prefix}\\/{Filter}\\/(?<{SymbolGroupName}>.*?)\\/?$");
        private readonly Regex _mainWatchlistsTabDeepLinkRegex = new Regex($"{Prefix}\\/?$");
        /// <summary>
        /// The end anchor forces the lazy group to run on to the final "/info": "symbols/a/b/info/"
        /// captures "a/b".
        /// </summary>
        private readonly Regex _symbolDeepLinkRegex = new Regex($"{Prefix}\\/(?<{SymbolGroupName}>.*?)\\/{SymbolInfo}(\\/)?$");

        protected override Task<IBackStackConfiguration> ParseInternal(string uri, IPublicCancellationToken cancellationToken)
        {
            // Order matters where patterns overlap: "symbols/filter/info" also fits the info
            // pattern with symbol "filter", but the filter check runs first and wins.
            return Task.FromResult(TryParseMainWatchlistsTabDeepLink(uri) ??
                                   TryParseFindSymbolLink(uri) ??
                                   TryParseAddSymbolsToWatchListLink(uri) ??
                                   TryParseSymbolInfoDeepLink(uri));
        }

        private IBackStackConfiguration? TryParseAddSymbolsToWatchListLink(string uri)
        {
            if (!_addSymbolsToWatchListRegex.IsMatch(uri))
                return null;

            var parameters = new TradeAppViewModelParameters
            {
                DesiredTabKind = TradeTabs.Watchlists,
                ExecuteAddSymbolToWatchlistCommand = true,
            };

            return BackStackConfigurationFactory.TradeApp.Create(parameters);
        }

        private IBackStackConfiguration? TryParseFindSymbolLink(string uri)
        {
            var match = _filterSymbolsRegex.Match(uri);
            if (!match.Success)
                return null;

            // No parameters are passed, so the target view model receives null.
            return BackStackConfigurationFactory.TradeApp.Create<FindAndAddSymbolTreeViewModel>(null);
        }

        private IBackStackConfiguration? TryParseSymbolInfoDeepLink(string uri)
        {
            var match = _symbolDeepLinkRegex.Match(uri);

            if (!match.Success)
                return null;

            // The captured text is passed on as is, with no decoding or validation.
            return ComposeSymbolOverviewLink(match.Groups[SymbolGroupName].Value);
        }

        private IBackStackConfiguration? TryParseMainWatchlistsTabDeepLink(string uri)
        {
            if (!_mainWatchlistsTabDeepLinkRegex.IsMatch(uri))
                return null;

            return ComposeMainWatchlistsTabLink();
        }

        private static IBackStackConfiguration ComposeMainWatchlistsTabLink()
        {
            var parameters = new TradeAppViewModelParameters { DesiredTabKind = TradeTabs.Watchlists };

            return BackStackConfigurationFactory.TradeApp.Create(parameters);
        }

        private static IBackStackConfiguration ComposeSymbolOverviewLink(string symbolName)
        {
            var parameters = new SymbolOverviewViewModelParameters
            {
                DesiredTabKind = SymbolOverviewTabs.Overview,
                SymbolName = symbolName,
            };

            return BackStackConfigurationFactory.TradeApp.Create<SymbolOverviewViewModel>(parameters);
        }
    }
}
