/*
 * Subscribes and unsubscribes items of T, raises Tick events, and is disposable, so owners must
 * release it.
 */
using System;

namespace Common.Infrastructure.Server.Quotes
{
    public interface ISubscriptionAggregator<T> : IDisposable
    {
        void SubscribeTo(params T[] itemsToSubscribe);

        void UnsubscribeFrom(params T[] itemsToUnsubscribe);

        event Action<SubscriptionAggregatorEventAgrs<T>> Tick;

        void Clear();
    }
}
