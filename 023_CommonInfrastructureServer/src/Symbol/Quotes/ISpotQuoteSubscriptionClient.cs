/*
 * Subscribes and unsubscribes arrays of symbol ids. It raises an event with the affected ids after
 * subscribing, and one event on each side of unsubscribing.
 */
using System;

namespace Common.Infrastructure.Server.Symbol.Quotes;

public interface ISpotQuoteSubscriptionClient
{
    void Subscribe(long[] symbols);

    void Unsubscribe(long[] symbols);
    event Action<long[]> BeforeUnsubscribingFrom;

    event Action<long[]> UnsubscribedFrom;

    event Action<long[]> SubscribedTo;
}
