/*
 * Full-screen, navigable watchlist editor. It holds edit rows in a UI-thread collection and a
 * command to add symbols. Move takes a drag index and a drop index.
 */
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist;

public interface IEditWatchlistViewModel : IFullScreenViewModel, INavigatableViewModel
{
	UIThreadCollection<IEditWatchlistSymbolItemViewModel> Items { get; }
	IAddSymbolsCommand AddSymbolsCommand { get; }

	void Move(int dragIndex, int dropIndex);
}
