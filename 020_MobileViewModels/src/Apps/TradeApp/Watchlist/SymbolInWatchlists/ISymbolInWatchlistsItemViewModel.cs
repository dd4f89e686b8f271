/*
 * Checkbox item that carries the dynamic watchlist it stands for.
 */
using Common.Domain.CId.Watchlist;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists;

public interface ISymbolInWatchlistsItemViewModel : ICheckBoxItemViewModel
{
	IDynamicWatchlistModel WatchlistModel { get; }
}
