/*
 * Exposes the current tab view model and an Invalidated event.
 */
using System;
using Mobile.ViewModels.Tabs;
namespace Mobile.ViewModels.Navigation
{
    public interface ICurrentTabViewModelService
    {
        ITabViewModel CurrentTabViewModel { get; }
        event Action Invalidated;
    }
}
