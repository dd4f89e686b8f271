/*
 * Shared state behind one live trend bar feed: its spot quote subscription, symbol and time frame,
 * a subscriber count that starts at one, and a promise completed after the server subscribe
 * request is sent. Increase and Decrease both assert a positive count first, so the count may fall
 * from one to zero but not below.
 */
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.TrendBars;
using Core.Framework.Extension.Instrumentation;

namespace Common.Infrastructure.Server.Trendbars
{
    public class LiveTrendBarSubscription
    {
        public LiveTrendBarSubscription(ISubscription spotQuoteSubscription, ISymbol symbol, TimeFrame timeFrame)
        {
            SpotQuoteSubscription = spotQuoteSubscription;
            Symbol = symbol;
            TimeFrame = timeFrame;
            SubscriberCount = 1;

            SubscribedEvent = new Promise<PromiseResult>();
        }

        public ISubscription SpotQuoteSubscription { get; }
        public ISymbol Symbol { get; }
        public TimeFrame TimeFrame { get; }
        public int SubscriberCount { get; private set; }
        public Promise<PromiseResult> SubscribedEvent { get; }

        public void Increase()
        {
            TestTools.Assert(SubscriberCount > 0, "Invalid live trendBar subscribers count");

            SubscriberCount++;
        }

        public void Decrease()
        {
            TestTools.Assert(SubscriberCount > 0, "Invalid live trendBar subscribers count");

            SubscriberCount--;
        }
    }
}
