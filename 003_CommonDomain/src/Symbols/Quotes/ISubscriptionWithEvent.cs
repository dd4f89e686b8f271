/*
 * Subscription that raises an event carrying itself and its key when it is unsubscribed.
 */
using System;

namespace Common.Domain.Symbols.Quotes
{
    public interface ISubscriptionWithEvent <out TSubscriptionKey> : ISubscription
    {
        event Action<ISubscriptionWithEvent<TSubscriptionKey>, TSubscriptionKey> Unsubscribed;
    }
}
