/*
 * Creates a spot quotes subscriber for one watchlist symbol.
 */
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Quotes;

public interface IWatchlistSymbolSpotQuotesSubscriberFactory
{
	IWatchlistSymbolSpotQuotesSubscriber Create(ISymbol symbolModel);
}
