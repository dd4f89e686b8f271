/*
 * Header above the watchlist: a readiness flag and commands to add or edit symbols and create a
 * watchlist. It also holds the available watchlists and the selected one, notifies property
 * changes and is disposable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist;

public interface IWatchlistHeaderViewModel : INotifyPropertyChanged, IDisposable
{
	bool WatchlistsAreReady { get; }
	IAddSymbolsCommand AddSymbolsCommand { get; }
	IEditSymbolsCommand EditSymbolsCommand { get; }
	IMobileCommand CreateWatchlistCommand { get; }
	IEnumerable<IWatchlistViewModel> Watchlists { get; }
	/// <summary>
	/// Settable, so the selected watchlist can be changed through this property.
	/// </summary>
	IWatchlistViewModel SelectedWatchlist { get; set; }
}
