/*
 * Read-only boolean for period separator visibility, with change notification.
 */
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IIsPeriodSeparatorsVisibleViewModel : INotifyPropertyChanged, IDisposable
    {
        bool Value { get; }
    }
}
