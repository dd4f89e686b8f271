/*
 * UI-thread copy of the back stack, with an initialization flag and an event raised on
 * initialization.
 */
using System;
using Mobile.ViewModels;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Tabs;

namespace Mobile.Droid.ViewModels.Navigation
{
    public interface IUIThreadBackStack
    {
        bool IsInitialized { get; }

        UIThreadCollection<IBackStackItem> BackStack { get; }

        event Action Initialized;
    }
}
