/*
 * Watchlist row in edit mode: an includable-symbol view model and two boolean attempts to reorder
 * it relative to a target symbol.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Watchlist;

public interface IEditWatchlistSymbolItemViewModel : IWatchlistSymbolItemViewModelBase
{
	IIncludableSymbolViewModel IncludableSymbolViewModel { get; }

	bool TrySetSortOrderBefore(int sortOrder, string targetSymbol);

	bool TrySetSortOrderAfter(int sortOrder, string targetSymbol);
}
