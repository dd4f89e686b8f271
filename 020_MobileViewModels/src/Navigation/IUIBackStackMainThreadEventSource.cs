/*
 * Pairs an after-back-stack-changed event with a method that raises it.
 */
using System;

namespace Mobile.ViewModels.Navigation
{
    public interface IUIBackStackMainThreadEventSource
    {
        event Action AfterUIBackStackChanged;
        
        void RaiseAfterUIBackStackChanged();
    }
}
