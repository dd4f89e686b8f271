/*
 * A covariant, disposable view model that exposes one context value with change notification.
 */
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Extensions
{
    public interface IThreadSafeContextValueViewModel<out TValue> : INotifyPropertyChanged, IDisposable
    {
        TValue Value { get; }
    }
}
