using System;
using Android.Content;
using Android.Nfc;
using AndroidX.AsyncLayoutInflater.View;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Views.Controls.JavaCallbacks
{
    // Java requires a listener as a callback, while Xamarin allows methods as callbacks.
    // So we try to emulate it by wrapping an Action/Func with a listener, that invoke this associated action.
    //
    // In order not to post lambdas as parameters to Java, we create a separate wrapper class for each listener type.
    // This might seem as a dirty solution, but I don't see a generific way to do it.
    
    public class OnCancelListenerActionWrapper : Object, IDialogInterfaceOnCancelListener
    {
        private readonly Action _onCanceledAction;

        /// <summary>
        /// The action is called directly on cancel, so it must not be null.
        /// </summary>
        public OnCancelListenerActionWrapper(Action onCanceledAction)
        {
            _onCanceledAction = onCanceledAction;
        }

        public void OnCancel(IDialogInterface dialog)
        {
            _onCanceledAction();
        }
    }

    /// <summary>
    /// Passes only the inflated view to the action; the layout resource id and parent are dropped.
    /// </summary>
    public class OnInflateFinishedDelegateListener : Object, AsyncLayoutInflater.IOnInflateFinishedListener
    {
        private readonly Action<Android.Views.View> _action;

        public OnInflateFinishedDelegateListener(Action<Android.Views.View> action)
        {
            _action = action;
        }

        /// <summary>
        /// Called by AsyncLayoutInflater once a layout inflated off the UI thread is ready.
        /// </summary>
        public void OnInflateFinished(Android.Views.View view, int resid, Android.Views.ViewGroup parent)
        {
            _action(view);
        }
    }
}
