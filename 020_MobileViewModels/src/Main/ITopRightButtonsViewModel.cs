/*
 * Holds the toolbar item view models for the top-right buttons in a UIThreadCollection, and
 * notifies on change and is disposable.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Main
{
    public interface ITopRightButtonsViewModel : INotifyPropertyChanged, IDisposable
    {
        UIThreadCollection<IToolbarItemViewModel> TabToolbarItemViewModelUIThreadCollection { get; }
    }
}
