/*
 * Reports from the UI thread that a fragment transaction has started, asserting the thread before
 * notifying subscribers.
 */
using System;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Droid.ViewModels.Main.Progress
{
    public class UIThreadNavigationEvents : IUIThreadNavigationEvents
    {
        public event Action FragmentTransactionStarted;

        public void RaiseFragmentTransactionStarted()
        {
            ThreadAssert.IsUI();
            
            FragmentTransactionStarted.Raise();
        }
    }
}
