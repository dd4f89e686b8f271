/*
 * Card-versus-list view mode: read it from UseCard, flip it with Switch, and observe it through
 * UseCardChanged.
 */
using System;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.ViewModels
{
    public interface IStrategyProvidersViewModeService
    {
        bool UseCard { get; }

        event Action UseCardChanged;

        void Switch();
    }
}
