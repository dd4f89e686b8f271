/*
 * UI-thread fragment-transaction-started event, with a method that raises it.
 */
using System;

namespace Mobile.Droid.ViewModels.Main.Progress
{
    public interface IUIThreadNavigationEvents
    {
        event Action FragmentTransactionStarted;
        void RaiseFragmentTransactionStarted();
    }
}
