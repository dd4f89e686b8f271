/*
 * Manages market depth subscriptions by symbol id, each of which can be forced, and can suspend
 * and resume subscriptions. Events report the arrays of subscribed and unsubscribed ids, forced
 * subscriptions, and suspension or resumption.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.MarketDepth
{
    public interface IMarketDepthSubscriptionManager : IMarketDepthSubscriptionManagerBase, IReadyStatusProvider
    {
        ISubscription Subscribe(long symbolId, bool isForced = false);

        void SuspendSubscriptions();
        void ResumeSubscriptions();

        event Action<long[]> SubscribedToSymbols;
        event Action<long[]> UnsubscribedFromSymbols;
        event Action<long> SymbolSubscriptionForced;
        event Action SubscriptionsSuspended;
        event Action SubscriptionsResumed;
    }
}
