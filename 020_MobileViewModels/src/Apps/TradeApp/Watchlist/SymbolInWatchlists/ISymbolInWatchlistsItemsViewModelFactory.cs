/*
 * Builds the array of checkbox items for one symbol name.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists;

public interface ISymbolInWatchlistsItemsViewModelFactory
{
	ISymbolInWatchlistsItemViewModel[] Create(string symbolName);
}
