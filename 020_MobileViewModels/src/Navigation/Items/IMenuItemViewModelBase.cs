/*
 * Common menu item state: visibility and its change event, whether the item can be the topmost
 * one, the title, the main and additional icons, its command and an accent flag.
 */
using System;
using Mobile.ViewModels.Commands;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Navigation.Items
{
    public interface IMenuItemViewModelBase : IViewModelWithRaisePropertyChanged, IDisposable
    {
        bool IsVisible { get; }

        bool IsValidTopMostItem { get; }

        string Title { get; }
        
        MenuIconType? MenuIconType { get; }
        
        MenuAdditionalIconType? MenuAdditionalIconType { get; }
        
        IMobileCommand Command { get; }

        bool HasAccent { get; }

        event Action IsVisibleChanged;
    }
}
