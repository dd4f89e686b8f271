/*
 * Registered as a single instance, this factory builds a DepthQuoteSubscriber for each pair of
 * symbol and wanted-state value sources that a caller supplies. Every subscriber it builds shares
 * the same market depth subscription manager.
 */
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.ValueSources;
using Common.ViewModels.Apps.TradeApp.MarketWatch.MarketDepth.QuoteSubscription;
using Core.Container.Attributes;

namespace Common.ViewModels.Apps.TradeApp.SymbolQuickInfo
{
    [Export(InstanceKind.Single, typeof(IDepthQuoteSubscriptionManagerFactory))]
    public class DepthQuoteSubscriptionManagerFactory : IDepthQuoteSubscriptionManagerFactory
    {
        private readonly IMarketDepthSubscriptionManager _marketDepthSubscriptionManager;

        public DepthQuoteSubscriptionManagerFactory(IMarketDepthSubscriptionManager marketDepthSubscriptionManager)
        {
            _marketDepthSubscriptionManager = marketDepthSubscriptionManager;
        }

        public IDepthQuoteSubscriber Create(
            IValueSourcePerDependency<Domain.Symbols.ISymbol> symbolModelValueSource,
            IValueSourcePerDependency<bool> subscriptionState)
        {
            // Each call returns a new subscriber, which subscribes in its constructor if the state
            // is already true. The caller owns it and must dispose it.
            return new DepthQuoteSubscriber(symbolModelValueSource, subscriptionState, _marketDepthSubscriptionManager);
        }
    }
}
