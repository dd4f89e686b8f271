/*
 * Holds at most one market-depth subscription from the manager. Subscribe stores the returned
 * handle, Unsubscribe releases it and clears the field, and Dispose releases whatever handle is
 * still stored.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.Symbols.Quotes;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Elronex
{
    public class ElronexMarketDepthSubscriptionStrategy : IMarketDepthSubscriptionStrategy
    {
        private readonly IMarketDepthSubscriptionManager _marketDepthSubscriptionManager;
        private ISubscription _marketDepthSubscription;

        public ElronexMarketDepthSubscriptionStrategy(IMarketDepthSubscriptionManager marketDepthSubscriptionManager)
        {
            _marketDepthSubscriptionManager = marketDepthSubscriptionManager;
        }

        public void Subscribe(ISymbol symbolModel)
        {
            _marketDepthSubscription = _marketDepthSubscriptionManager.Subscribe(symbolModel);
        }

        /// <summary>
        /// Expects a preceding Subscribe, because the stored subscription is dereferenced without a
        /// null check.
        /// </summary>
        public void Unsubscribe()
        {
            _marketDepthSubscription.Unsubscribe();
            _marketDepthSubscription = null;
        }

        public void Dispose()
        {
            // The null-conditional call lets disposal run whether or not a subscription is held.
            _marketDepthSubscription?.Unsubscribe();
        }
    }
}
