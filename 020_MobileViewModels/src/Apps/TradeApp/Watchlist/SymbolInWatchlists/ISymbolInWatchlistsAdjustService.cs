/*
 * Adjusts watchlists for one symbol, given its name, its asset class name and the dynamic
 * watchlists where it should be; also reports a ready status.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId.Watchlist;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists;

public interface ISymbolInWatchlistsAdjustService : IReadyStatusProvider
{
	void AdjustWatchlistsWithSymbol(string symbolName, string assetClassName, IDynamicWatchlistModel[] watchlistsWhereSymbolShouldBe);
}
