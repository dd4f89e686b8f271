/*
 * Observable, disposable monitor for one dispatcher, made up of a title, a queue size view and a
 * loading view.
 */
using System;
using System.ComponentModel;
using Mobile.Droid.ViewModels.TestTools.Performance.Loading;
using Mobile.Droid.ViewModels.TestTools.Performance.QueueSize;

namespace Mobile.Droid.ViewModels.TestTools.Performance
{
    public interface IDispatcherMonitorViewModel : INotifyPropertyChanged, IDisposable
    {
        IQueueSizeViewModel QueueSizeViewModel {get; }
        string Title { get; }
        ILoadingViewModel LoadingViewModel { get; }
    }
}
