/*
 * A single shared relay: RaiseEvent forwards a trade side and a symbol name to the subscribers of
 * BuySellClicked.
 */
using System;
using Common.Domain;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    [Export(InstanceKind.Single, typeof(IBuySellClickedFromWatchlistEventSource))]
    public class BuySellClickedFromWatchlistEventSource : IBuySellClickedFromWatchlistEventSource
    {
        public event Action<TradeSide, string /*symbol name*/> BuySellClicked;

        public void RaiseEvent(TradeSide tradeSide, string symbolName)
        {
            BuySellClicked.Raise(tradeSide, symbolName);
        }
    }
}
