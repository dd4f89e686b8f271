/*
 * Turns touches on one view into a SingleTap event that carries view-local pixel coordinates. It
 * subscribes to the view's Touch event in the constructor and feeds each motion event through a
 * GestureDetector that reports back to this listener. Dispose unsubscribes and drops the view.
 */
using System;
using Android.Views;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    public class SingleTapGestureRecognizer : GestureDetector.SimpleOnGestureListener,
        ISingleTapGestureRecognizer
    {
        private readonly GestureDetector _gestureDetector;
        private View _view;

        public SingleTapGestureRecognizer(View view)
        {
            _gestureDetector = new GestureDetector(view.Context, this);
            _view = view;
            _view.Touch += ViewOnTouch;
        }

        public event Action<PixelCoordinates> SingleTap;

        public override bool OnSingleTapUp(MotionEvent e)
        {
            // GetX and GetY are relative to the view, not the screen.
            SingleTap.Raise (PixelCoordinates.Create (e.GetX (), e.GetY ()));
            return true;
        }

        /// <summary>
        /// Returning true consumes the down event, so the view keeps receiving the rest of the
        /// gesture and single-tap-up can be detected.
        /// </summary>
        public override bool OnDown(MotionEvent e)
        {
            return true;
        }

        private void ViewOnTouch (object v, View.TouchEventArgs e)
        {
            // Whatever the detector reports becomes Handled, so taps are consumed by this view.
            e.Handled = _gestureDetector.OnTouchEvent(e.Event);
        }

        protected override void Dispose (bool disposing)
        {
            if (disposing) {
                _view.Touch -= ViewOnTouch;
                _view = null;
            }
            base.Dispose (disposing);
        }
    }
}
