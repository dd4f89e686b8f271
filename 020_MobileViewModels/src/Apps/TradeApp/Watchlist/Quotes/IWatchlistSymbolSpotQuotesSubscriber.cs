/*
 * Declares the watchlist spot quotes subscriber, whose whole contract is being disposable.
 */
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Quotes
{
    public interface IWatchlistSymbolSpotQuotesSubscriber : IDisposable
    {
    }
}
