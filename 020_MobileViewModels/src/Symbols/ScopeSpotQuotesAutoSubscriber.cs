/*
 * Keeps one spot-quote subscription open for the symbol the shared symbol context currently holds.
 * The constructor hooks the context's ValueChanged event and subscribes at once, so the
 * subscription field is already set when a change arrives. Each change unsubscribes the old symbol
 * before subscribing to the new one. Dispose sets a flag first, so a late change notification
 * cannot open a new subscription.
 */
using Common.Domain.Symbols.Quotes;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Symbols
{
    public class ScopeSpotQuotesAutoSubscriber : ISpotQuotesAutoSubscriberPerDependency, ISpotQuotesAutoSubscriberPerLifetimeScope
    {
        private readonly ISymbolContext _symbolContext;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;

        private ISubscription? _spotQuotesSubscription;

        private bool _isDisposed;

        public ScopeSpotQuotesAutoSubscriber(ISymbolContext symbolContext, ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager)
        {
            _symbolContext = symbolContext;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;

            _symbolContext.ValueChanged += OnContextValueChanged;
            SubscribeToCurrentSymbol();
        }

        private void SubscribeToCurrentSymbol()
        {
            _spotQuotesSubscription = _spotQuoteSubscriptionManager.SubscribeToSymbol(_symbolContext.Value);
        }

        private void OnContextValueChanged()
        {
            if (_isDisposed)
            {
                return;
            }
            // The null-forgiving operator relies on the constructor having subscribed before any
            // change could be handled.
            _spotQuotesSubscription!.Unsubscribe();
            SubscribeToCurrentSymbol();
        }

        public void Dispose()
        {
            _isDisposed = true;
            _symbolContext.ValueChanged -= OnContextValueChanged;
            _spotQuotesSubscription!.Unsubscribe();
        }
    }
}
