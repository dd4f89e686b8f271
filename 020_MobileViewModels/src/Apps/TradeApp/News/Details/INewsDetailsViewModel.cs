/*
 * Contract for a disposable, full-screen, navigatable news details screen that exposes one news
 * info view model and a loading flag.
 */
using MvvmCross.Core.ViewModels;
using System;
using System.ComponentModel;
using Mobile.ViewModels.Analytic;

namespace Mobile.ViewModels.Apps.TradeApp.News.Details
{
	public interface INewsDetailsViewModel : IFullScreenViewModel,
		INavigatableViewModel, IAnalyticIdProvider, IMvxViewModel, INotifyPropertyChanged, ITitleProvider, IDisposable
	{
		INewsInfoViewModel NewsInfoViewModel { get; }
		bool IsLoading { get; }
	}
}
