/*
 * One watchlist entry: name and key, editable and removable flags, the underlying model, and
 * commands to remove or edit it; disposable.
 */
using System;
using Common.Domain.CId.Watchlist;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist;

public interface IWatchlistViewModel : IDisposable
{
	string Name { get; }
	bool IsEditable { get; }
	bool IsRemovable { get; }
	IMobileCommand RemoveWatchlistCommand { get; }
	string Key { get; }
	IWatchlistModel Model { get; }
	IMobileCommand EditWatchlistCommand { get; }
}
