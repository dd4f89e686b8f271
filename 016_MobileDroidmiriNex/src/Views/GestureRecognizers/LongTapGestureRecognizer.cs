/*
 * Turns touches on one Android view into long-tap events. The constructor subscribes to the view's
 * Touch event, and each touch is passed to a GestureDetector that calls back into this listener.
 * OnLongPress then raises LongTap with the press position. Dispose unsubscribes from the view and
 * drops the reference to it.
 */
using System;
using Android.Views;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.MvcAbstractions;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    public sealed class LongTapGestureRecognizer: 
        GestureDetector.SimpleOnGestureListener, ILongTapGestureRecognizer
    {
        private readonly GestureDetector _gestureDetector;
        private View _view;

        public LongTapGestureRecognizer(View view)
        {
            _gestureDetector = new GestureDetector(view.Context, this);
            _view = view;
            _view.Touch += ViewOnTouch;
        }

        public event Action<PixelCoordinates> LongTap;

        public override void OnLongPress(MotionEvent motionEvent)
        {
            if (motionEvent != null)
            {
                // GetX and GetY come from the long-press event, so the coordinates are relative to
                // the view.
                LongTap.Raise(PixelCoordinates.Create(motionEvent.GetX(), motionEvent.GetY()));
            }
        }

        /// <summary>
        /// Returning true marks the down event as handled, so the view keeps delivering the rest of
        /// the gesture to ViewOnTouch.
        /// </summary>
        public override bool OnDown(MotionEvent e) => true;

        private void ViewOnTouch(object v, View.TouchEventArgs e)
        {
            if (_gestureDetector != null)
            {
                // Handled takes the detector's result, which is true for every down event because
                // OnDown returns true.
                e.Handled = _gestureDetector.OnTouchEvent(e.Event);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _view != null)
            {
                _view.Touch -= ViewOnTouch;
                _view = null;
            }
            
            base.Dispose(disposing);
        }
    }
}
