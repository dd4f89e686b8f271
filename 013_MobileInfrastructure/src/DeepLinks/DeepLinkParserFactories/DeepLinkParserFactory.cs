/*
 * Chooses a deep-link parser by the first path segment of a uri. Every parser is built once in the
 * constructor and kept in a dictionary keyed by prefix, so GetParser returns the same instance on
 * every call. A uri with no usable first segment, or with an unknown prefix, ends in
 * InvalidDeepLinkException.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Configuration.Elronex;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Infrastructure.DeepLinks.DeepLinkParserFactories
{
    [Export(InstanceKind.Single, typeof(IDeepLinkParserFactory))]
    public class DeepLinkParserFactory : IDeepLinkParserFactory
    {
        /// <summary>
        /// Created without a comparer, so keys match ordinally and case-sensitively: "Watchlists"
        /// does not find the "watchlists" parser.
        /// </summary>
        private readonly Dictionary<string, ISpecificPrefixDeepLinkParser> _parsers;

        public DeepLinkParserFactory(
            IBuildConfiguration buildConfiguration,
            IChatDeepLinkParser chatDeepLinkParser,
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
            ITutorialPersistenceService tutorialPersistenceService,
            IFundsManagementBackStackService fundsManagementBackStackService)
        {
            // A duplicated key would make this initializer throw ArgumentException at
            // construction. The symbol key comes from SymbolDeepLinkParser.Prefix, so it stays in
            // step with that parser's patterns.
            _parsers = new Dictionary<string, ISpecificPrefixDeepLinkParser>
            {
                { "watchlists", new TradeAppDeepLinkParser(TradeTabs.Watchlists) },
                { "history", new TradeAppDeepLinkParser(TradeTabs.History) },
                { "transactions", new TradeAppDeepLinkParser(TradeTabs.Transactions) },
                { "search", new SearchDeepLinkParser() },
                { "tutorial", new TutorialDeepLinkParser(tutorialStateMachineLazy, tutorialPersistenceService) },
                { "price-alerts", new PriceAlertsDeepLinkParser() },
                { "accounts", new AccountsDeepLinkParser(buildConfiguration.IsElronexBroker) },
                { "positions", new PositionsDeepLinkParser() },
                { "orders", new OrdersDeepLinkParser() },
                { SymbolDeepLinkParser.Prefix, new SymbolDeepLinkParser() },
                { "funds", new FundsDeepLinkParser(fundsManagementBackStackService) },
                { "deposit", new DepositDeepLinkParser(fundsManagementBackStackService, buildConfiguration.IsElronexBroker) },
                { "chat", chatDeepLinkParser },
                { "copy", new CopyDeepLinkParser(buildConfiguration) },
                { "deal", new DealLinkParser() },
            };
        }

        public ISpecificPrefixDeepLinkParser GetParser(string uri)
        {
            var prefix = ExtractUriPrefix(uri);
            if (_parsers.ContainsKey(prefix))
                return _parsers[prefix];

            throw new InvalidDeepLinkException("Failed to find parser for uri: " + uri);
        }

        private static string ExtractUriPrefix(string uri)
        {
            // Example: "symbols/EURUSD/info" splits into "symbols", "EURUSD" and "info"; the first
            // segment for which HasChars holds, here "symbols", becomes the prefix.
            var firstPatternPart = uri.Split('/').FirstOrDefault(s => s.HasChars());
            // FirstOrDefault yields null when no segment qualifies, and that case ends here with
            // the raw uri as the message.
            if (firstPatternPart.IsNullOrEmpty())
                throw new InvalidDeepLinkException(uri);

            return firstPatternPart;
        }
    }
}
