/*
 * Observable, disposable view of the high, middle and low values as display strings.
 */
using System;
using System.ComponentModel;

namespace Mobile.Droid.ViewModels.TestTools.Performance.QueueSize
{
    public interface IQueueSizeViewModel : INotifyPropertyChanged, IDisposable
    {
        string High { get; }
        string Middle { get; }
        string Low { get; }
    }
}
