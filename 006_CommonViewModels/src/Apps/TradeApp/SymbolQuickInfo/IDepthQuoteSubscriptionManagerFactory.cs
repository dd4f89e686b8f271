/*
 * Contract for building a depth quote subscriber from a symbol value source and a boolean value
 * source that says whether the subscription is wanted.
 */
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Common.ViewModels.Apps.TradeApp.MarketWatch.MarketDepth.QuoteSubscription;

namespace Common.ViewModels.Apps.TradeApp.SymbolQuickInfo
{
    public interface IDepthQuoteSubscriptionManagerFactory
    {
        IDepthQuoteSubscriber Create(IValueSourcePerDependency<ISymbol> symbolModelValueSource,
            IValueSourcePerDependency<bool> subscriptionState);
    }
}
