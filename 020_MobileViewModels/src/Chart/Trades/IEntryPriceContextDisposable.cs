/*
 * Combines the entry price context with IDisposable so the context can be released.
 */
using System;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Chart.Trades
{
    public interface IEntryPriceContextDisposable : IEntryPriceContext, IDisposable
    {
    }
}
