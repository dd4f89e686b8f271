/*
 * A touch listener bound to one view that reports press and release as events on the UI thread. A
 * down action creates a Handler that marks a press as active and dispatches Triggered. An up or
 * cancel action clears that mark and dispatches ButtonUpTriggered. Extra downs during a press and
 * ups with no press are absorbed. Every dispatch carries a token that Dispose cancels, and Dispose
 * also removes the listener from the view.
 */
using System;
using Android.Views;
using static Android.OS.Build;
using Android.OS;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Application;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class TapAndHoldTriggerBehavior : Java.Lang.Object, View.IOnTouchListener
    {
        /// <summary>
        /// Its public token is passed to every dispatch and is cancelled on Dispose.
        /// </summary>
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly TimeSpan _delayBetweenTriggers;
        private readonly View _view;
        private readonly IUIThreadDispatcher _uiThreadDispatcher = RootResolver.Instance.Resolve<IUIThreadDispatcher>();
        /// <summary>
        /// Non-null exactly while a press is active; it acts as the pressed flag.
        /// </summary>
        private Handler _handler;

        private TapAndHoldTriggerBehavior(View view, TimeSpan delayBetweenTriggers)
        {
            _view = view;
            _delayBetweenTriggers = delayBetweenTriggers;
            _view.SetOnTouchListener(this);

            _cancellationToken = new PrivateCancellationToken();
        }

        public event Action Triggered;

        public event Action ButtonUpTriggered;

        /// <summary>
        /// One instance serves only the view it was attached to, so touches from any other view
        /// throw.
        /// </summary>
        public bool OnTouch(View view, MotionEvent e)
        {
            if (!ReferenceEquals(view, _view))
            {
                throw new InvalidOperationException($"The view {view} differs from the attached view {_view}.");
            }

            if (e == null) 
            {
                return false;
            }

            // True is returned for down, up and cancel, so the view consumes the gesture and keeps
            // receiving its later events. The listed actions return false and are left to other
            // handlers. Any unlisted action throws.
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    return OnButtonDown();
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    return OnButtonUp();
                case MotionEventActions.Pointer1Up:
                case MotionEventActions.Pointer1Down:
                case MotionEventActions.Pointer2Down:
                case MotionEventActions.Pointer2Up:
                case MotionEventActions.Pointer3Down:
                case MotionEventActions.Pointer3Up:
                case MotionEventActions.HoverMove:
                case MotionEventActions.Outside:
                case MotionEventActions.ButtonPress:
                case MotionEventActions.Move:
                case MotionEventActions.Scroll:
                case MotionEventActions.HoverEnter:
                case MotionEventActions.HoverExit:
                case MotionEventActions.ButtonRelease:
                case MotionEventActions.Mask:
                case MotionEventActions.PointerIndexMask:
                    return false;
                default:
                    // Classification exists only from API 29, so older versions omit it from the
                    // message.
                    var classificationString = (int)VERSION.SdkInt < (int)BuildVersionCodes.Q // https://developer.android.com/reference/android/view/MotionEvent (only in API 29+)
                        ? string.Empty
                        : $"MotionEvent.Classification: [{e.Classification}], ";
                    throw new ArgumentOutOfRangeException(nameof(e.Action), $"Value [{e.Action}] is not in switch. {classificationString}MotionEvent e: [{e}].");
            }
        }

        /// <summary>
        /// The constructor registers the new instance as the view's touch listener, so attaching
        /// needs no further call.
        /// </summary>
        public static TapAndHoldTriggerBehavior Attach(View view, TimeSpan delayBetweenTriggers) => new TapAndHoldTriggerBehavior(view, delayBetweenTriggers);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing the listener stops further touches; cancelling the token covers
                // dispatches that are already queued.
                _view.SetOnTouchListener(null);
                _cancellationToken.Cancel();
            }
            base.Dispose(disposing);
        }

        private void TriggerAndScheduleNextTrigger()
        {
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                Triggered();
            }, DispatcherPriority.High, _cancellationToken.PublicToken);
        }

        private void ButtonUpTrigger()
        {
            // Raise is an extension used to fire ButtonUpTriggered.
            _uiThreadDispatcher.ExecuteAsync(() => ButtonUpTriggered.Raise(), DispatcherPriority.High, _cancellationToken.PublicToken);
        }

        private bool OnButtonDown()
        {
            // A second down during an active press is consumed without triggering again.
            if (_handler != null)
            {
                return true;
            }
            _handler = new Handler();
            TriggerAndScheduleNextTrigger();
            return true;
        }

        private bool OnButtonUp()
        {
            // An up or cancel with no active press is consumed without raising ButtonUpTriggered.
            if (_handler == null)
            {
                return true;
            }

            _handler.RemoveCallbacks(TriggerAndScheduleNextTrigger);
            _handler = null;
            ButtonUpTrigger();

            return true;
        }
    }
}
