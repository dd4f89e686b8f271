/*
 * Watchlist tab that holds the symbol list and header view models, owns an action button and a
 * tutorial, and flags whether header and footer show.
 */
using Mobile.ViewModels.Main.ActionButton;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.Tutorial;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist;

public interface IWatchlistTabViewModel : ITabViewModel, IActionButtonOwner, IViewModelWithTutorial
{
	IWatchlistSymbolListViewModel WatchlistSymbolList { get; }
	IWatchlistHeaderViewModel HeaderViewModel { get; }
	bool ShowHeaderAndFooter { get; }
}
