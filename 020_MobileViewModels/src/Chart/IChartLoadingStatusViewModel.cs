/*
 * Disposable, notifying view model with one IsLoading flag.
 */
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart
{
    public interface IChartLoadingStatusViewModel : IDisposable, INotifyPropertyChanged
    {
        bool IsLoading { get; }
    }
}
