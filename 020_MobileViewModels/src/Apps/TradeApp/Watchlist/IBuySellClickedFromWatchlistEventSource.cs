/*
 * Event source for buy or sell taps in a watchlist; RaiseEvent takes the same trade side and
 * symbol name that BuySellClicked carries.
 */
using System;
using Common.Domain;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist;

public interface IBuySellClickedFromWatchlistEventSource
{
	event Action<TradeSide, string> BuySellClicked;

	void RaiseEvent(TradeSide tradeSide, string symbolName);
}
