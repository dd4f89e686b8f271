/*
 * Disposable, observable flag showing whether navigation is in progress.
 */
using System;
using System.ComponentModel;

namespace Mobile.Droid.ViewModels.Main.Progress
{
    public interface INavigationProgressViewModel : INotifyPropertyChanged, IDisposable
    {
        bool IsInProgress { get; }
    }
}
