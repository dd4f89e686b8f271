/*
 * Publishes main-thread events for a fragment transaction starting and for a view being shown.
 */
using System;

namespace Mobile.Droid.ViewModels.Main.Progress
{
    public interface IMainThreadNavigationEventSource
    {
        event Action FragmentTransactionStarted;
        event Action ViewShown;
    }
}
