/*
 * Hands out live trend bar subscriptions for each symbol and time frame pair. It raises events
 * when a pair is subscribed or unsubscribed and reports readiness as an IReadyStatusProvider.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.TrendBars;

namespace Common.Infrastructure.Server.Trendbars;

public interface ILiveTrendBarSubscriptionManager : IReadyStatusProvider
{
    ISubscription SubscribeToLiveTrendBar(ISymbol symbol, TimeFrame timeFrame);

    event Action<ISymbol, TimeFrame> Subscribed;

    event Action<ISymbol, TimeFrame> Unsubscribed;
}
