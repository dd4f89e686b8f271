/*
 * Keeps at most one market depth subscription for a symbol, driven by two value sources: a boolean
 * that says whether a subscription is wanted, and the symbol itself. When the boolean changes, the
 * subscription is made or dropped. When the symbol changes, any old subscription is dropped and a
 * new one is made if it is still wanted. Dispose detaches both handlers and releases any open
 * subscription.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.Symbols.Quotes;
using Common.Domain.ValueSources;

namespace Common.ViewModels.Apps.TradeApp.MarketWatch.MarketDepth.QuoteSubscription
{
    public class DepthQuoteSubscriber : IDepthQuoteSubscriber
    {
        private readonly IValueSourcePerDependency<ISymbol> _symbolModelValueSource;
        private readonly IValueSourcePerDependency<bool> _subscriptionStateSource;
        private readonly IMarketDepthSubscriptionManager _marketDepthSubscriptionManager;

        /// <summary>
        /// Null whenever no subscription is held; the helpers check this field to tell whether one
        /// exists.
        /// </summary>
        private ISubscription _subscription;

        public DepthQuoteSubscriber(IValueSourcePerDependency<ISymbol> symbolModelValueSource,
            IValueSourcePerDependency<bool> subscriptionStateSource,
            IMarketDepthSubscriptionManager marketDepthSubscriptionManager)
        {
            _symbolModelValueSource = symbolModelValueSource;
            _subscriptionStateSource = subscriptionStateSource;
            _marketDepthSubscriptionManager = marketDepthSubscriptionManager;

            _subscriptionStateSource.Invalidated += OnSubscriptionStateChanged;
            _symbolModelValueSource.Invalidated += OnSymbolModelValueSourceInvalidated;

            // Applies the starting state at once, so a value that is already true subscribes
            // without waiting for an event.
            OnSubscriptionStateChanged();
        }

        private void OnSymbolModelValueSourceInvalidated()
        {
            // Cleared first because SubscribeIfNeeded does nothing while a subscription exists,
            // and it must subscribe to the new symbol.
            _subscription?.Unsubscribe();
            _subscription = null;
            OnSubscriptionStateChanged();
        }

        private void OnSubscriptionStateChanged()
        {
            if (_subscriptionStateSource.Value)
                SubscribeIfNeeded();
            else
                UnsubscribeIfNeeded();
        }

        private void SubscribeIfNeeded()
        {
            if (_subscription != null)
                return;

            var symbolModel = _symbolModelValueSource.Value;
            // With a null symbol nothing is subscribed; the next symbol change tries again.
            if (symbolModel == null)
                return;

            _subscription = _marketDepthSubscriptionManager.Subscribe(symbolModel);
        }

        private void UnsubscribeIfNeeded()
        {
            if (_subscription == null)
                return;

            _subscription.Unsubscribe();
            _subscription = null;
        }

        public void Dispose()
        {
            _symbolModelValueSource.Invalidated -= OnSymbolModelValueSourceInvalidated;
            _subscriptionStateSource.Invalidated -= OnSubscriptionStateChanged;
            UnsubscribeIfNeeded();
        }
    }
}
