/*
 * Subscribes and unsubscribes quotes by arrays of symbol ids, and raises an event with the ids
 * that were subscribed.
 */
using System;

namespace Common.Domain.Symbols.Quotes
{
    public interface IQuoteSubscriptionService
    {
        void SubscribeTo(long[] newSymbolIds);

        void UnsubscribeFrom(long[] unusedSymbolIds);

        event Action<long[]> Subscribed;
    }
}
