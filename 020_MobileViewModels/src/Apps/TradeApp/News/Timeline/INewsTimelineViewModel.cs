/*
 * Contract for the full-screen news timeline. It exposes a UI-thread collection of news entries, a
 * settable nullable selected event index, a nullable scroll target index source and a flag for
 * showing the no-events state.
 */
using MvvmCross.Core.ViewModels;
using System;
using System.ComponentModel;
using Common.ViewModels.ValueSources;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Main.ActionButton;

namespace Mobile.ViewModels.Apps.TradeApp.News.Timeline
{
	public interface INewsTimelineViewModel : IFullScreenViewModel,
		INavigatableViewModel, IAnalyticIdProvider, IMvxViewModel, INotifyPropertyChanged, ITitleProvider,
		IActionButtonOwner, IDisposable
	{
		int? SelectedEventIndex { get; set; }

		UIThreadCollection<INewsInfoViewModelBase> Items { get; }

		IValueSourceViewModel<int?> IndexToScroll { get; }

		bool ShowNoEvents { get; }
	}
}
