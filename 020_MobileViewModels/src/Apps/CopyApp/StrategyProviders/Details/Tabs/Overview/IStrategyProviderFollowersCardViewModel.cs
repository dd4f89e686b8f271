/*
 * Read-only contract for a followers card: a loading flag, nullable follower counts, a
 * preformatted funds string and a nested chart view model. It raises property changes and is
 * disposable.
 */
using System;
using System.ComponentModel;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public interface IStrategyProviderFollowersCardViewModel : IViewModelWithRaisePropertyChanged, INotifyPropertyChanged, IDisposable
    {
        bool IsLoading { get; }
        long? ActiveFollowersCount { get; }
        long? AllTimeFollowersCount { get; }
        string LiveFollowingFundsInUsdFormatted { get; }
        IStrategyProviderFollowersChartViewModel FollowersChartViewModel { get; }
    }
}
