/*
 * Hides the soft keyboard whenever the wrapped view is touched while it doesn't have focus. The
 * touch is never consumed. Dispose detaches the handler and releases the view.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class HideKeyboardIfControlNotFocusedBehavior : IDisposable
    {
        private View _view;

        public HideKeyboardIfControlNotFocusedBehavior(View view)
        {
            _view = view;
            _view.Touch += ViewOnTouch;
        }

        private void ViewOnTouch(object sender, View.TouchEventArgs e)
        {
            if (!_view.IsFocused)
            {
                _view.HideKeyboard();
            }
            
            // Leaving Handled false lets the view's normal touch handling, such as taking focus,
            // still run.
            e.Handled = false;
        }

        public void Dispose()
        {
            _view.Touch -= ViewOnTouch;
            _view = null;
        }
    }
}
