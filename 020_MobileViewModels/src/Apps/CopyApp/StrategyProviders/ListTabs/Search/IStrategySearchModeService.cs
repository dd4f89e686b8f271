/*
 * On/off search mode with a SearchToggled event for listeners.
 */
using System;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Search
{
    public interface IStrategySearchModeService
    {
        bool IsOn { get; set; }

        event Action SearchToggled;
    }
}
