/*
 * Footer contract that exposes only CanLoadMore. Change notification lets the view follow paging
 * state, and the footer is disposable.
 */
using System;
using System.ComponentModel;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    public interface IStrategyProvidersTabFooterViewModel : IViewModelWithRaisePropertyChanged, INotifyPropertyChanged, IDisposable
    {
        bool CanLoadMore { get; }
    }
}
