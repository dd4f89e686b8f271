/*
 * Common contract of every indicator list entry: name, select command and timestamp, with change
 * notification and disposal.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public interface IIndicatorItemViewModelBase : INotifyPropertyChanged, IDisposable
    {
        string Name { get; }
        IMobileCommand SelectCommand { get; }
        long TimeStamp { get; }
    }
}
