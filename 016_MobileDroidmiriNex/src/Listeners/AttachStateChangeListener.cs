/*
 * Forwards a view's attach and detach notifications to two actions supplied at construction.
 * Deriving from Java.Lang.Object lets Android hold it as a native listener.
 */
using Android.Runtime;
using Android.Views;
using Core.Framework.Extension.Extensions;
using System;

namespace Mobile.Droid.miriNex.Listeners
{
    public class AttachStateChangeListener : Java.Lang.Object, View.IOnAttachStateChangeListener
    {
        private readonly Action _actionOnViewAttachedToWindow;
        private readonly Action _actionOnViewDetachedToWindow;

        public AttachStateChangeListener(Action actionOnViewAttachedToWindow, Action actionOnViewDetachedToWindow)
        {
            _actionOnViewAttachedToWindow = actionOnViewAttachedToWindow;
            _actionOnViewDetachedToWindow = actionOnViewDetachedToWindow;
        }

        public void OnViewAttachedToWindow(View attachedView)
        {
            // The view argument is not passed on; the actions get no parameters.
            _actionOnViewAttachedToWindow.Raise();
        }

        public void OnViewDetachedFromWindow(View detachedView)
        {
            _actionOnViewDetachedToWindow.Raise();
        }
    }
}
