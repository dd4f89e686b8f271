using System;

namespace Common.ViewModels.Apps.TradeApp.MarketWatch.MarketDepth.QuoteSubscription
{
    /// <summary>
    /// Holds the market-depth subscription of one symbol while it is wanted; disposing drops it.
    /// </summary>
    public interface IDepthQuoteSubscriber : IDisposable
    {
    }
}
