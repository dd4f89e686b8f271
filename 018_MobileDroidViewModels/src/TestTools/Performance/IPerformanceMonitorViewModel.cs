/*
 * Observable, disposable test tools performance panel with separate main-thread and UI-thread
 * monitors, a sampling view and a visibility flag.
 */
using System;
using System.ComponentModel;
using Mobile.Droid.ViewModels.TestTools.Performance.Sampling;

namespace Mobile.Droid.ViewModels.TestTools.Performance
{
    public interface IPerformanceMonitorViewModel : INotifyPropertyChanged , IDisposable
    {
        IDispatcherMonitorViewModel MainThreadMonitorViewModel { get; }
        IDispatcherMonitorViewModel UIThreadMonitorViewModel { get; }
        ISamplingViewModel SamplingViewModel { get; }
        bool IsVisible { get; }
    }
}
