/*
 * MvvmCross view model for a watchlist's symbol list: rows in a UI-thread collection plus a
 * loading flag; disposable.
 */
using System;
using MvvmCross.Core.ViewModels;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist;

public interface IWatchlistSymbolListViewModel : IMvxViewModel, IDisposable
{
	UIThreadCollection<IWatchlistSymbolItemViewModelBase> Items { get; }

	bool IsLoading { get; }
}
