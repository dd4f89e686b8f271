/*
 * Watches an activity content view's global layout changes to infer whether the soft keyboard is
 * open and how tall it is. SetViewToObserve must be called first. It stores the view and registers
 * this object as its layout listener. Each layout pass measures the part of the root view hidden
 * below the visible window frame and forwards a height, or 0, to SetCurrentKeyboardHeight. That
 * method raises show or hide events only when the height changes.
 */
using System;

using Android.Graphics;
using Android.Views;

using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

using Mobile.Infrastructure.Services;
#pragma warning disable 618

namespace Mobile.Droid.miriNex.Views.Main
{
    public class DroidKeyboardUIThreadEventsSource : Java.Lang.Object,
                                                     ViewTreeObserver.IOnGlobalLayoutListener,
                                                     IKeyboardUIThreadEventsSource
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidKeyboardUIThreadEventsSource));

        /// <summary>
        /// A covered area must be more than 15% of the root height to count as a keyboard. Smaller
        /// gaps count as closed.
        /// </summary>
        private const double CoveredScreenHeightFractionToConsiderSoftKeyboardOpened = 0.15;

        private View            _activityContentView;
        private int             _currentKeyboardHeight;

        public event Action<Single> KeyboardWillShowWithHeight;
        public event Action KeyboardWillHide;
        
        public void OnGlobalLayout()
        {
            var r = new Rect();
            _activityContentView.GetWindowVisibleDisplayFrame(r);
            var screenHeight = _activityContentView.RootView.Height; 
            // Example: root height 2000 and visible frame bottom 1200 give 800, above
            // 2000×0.15=300, so 800 is reported. A bottom of 1900 gives 100, which is reported as
            // 0.
            var keypadHeight = screenHeight - r.Bottom;

            SetCurrentKeyboardHeight(keypadHeight > screenHeight * CoveredScreenHeightFractionToConsiderSoftKeyboardOpened ? keypadHeight : 0);
        }

        public void SetViewToObserve(View activityContentView)
        {
            _activityContentView = activityContentView;
            _activityContentView.ViewTreeObserver.AddOnGlobalLayoutListener(this);
        }

        private void SetCurrentKeyboardHeight(int value)
        {
            // Layout passes happen often, so the events are raised only when the reported height
            // actually changes.
            if (_currentKeyboardHeight == value)
                return;

            _currentKeyboardHeight = value;

            _logger.Info($"On Keyboard visibility will change with height: {_currentKeyboardHeight}");

            if (_currentKeyboardHeight == 0)
                KeyboardWillHide.Raise();
            else
                KeyboardWillShowWithHeight.Raise(value);
        }

        protected override void Dispose(bool disposing)
        {
            // Unregisters the listener on explicit disposal only, not when called from
            // finalization.
            if (disposing)
                _activityContentView.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);

            base.Dispose(disposing);
        }
    }
}
