/*
 * Turns one watchlist symbol wrapper into a base row view model.
 */
using Mobile.Domain.Watchlist;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist;

public interface IWatchlistItemViewModelFactory
{
	IWatchlistSymbolItemViewModelBase Create(IWatchlistSymbolWrapper wrapper);
}
