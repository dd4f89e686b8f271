/*
 * A disposable view model that exposes whether it is loading and can raise property changes.
 */
using System;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels;

public interface ILoadingStatusViewModel : IViewModelWithRaisePropertyChanged, IDisposable
{
    bool IsLoading { get; }
}
