/*
 * Disposable provider of a mutable List of toolbar item view models for a tab.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.TradeApp
{
    public interface ITabViewModelToolbarItemsProvider : IDisposable
    {
        List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }
    }
}
