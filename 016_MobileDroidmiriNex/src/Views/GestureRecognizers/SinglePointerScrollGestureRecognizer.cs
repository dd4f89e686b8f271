/*
 * Reports one-finger drags on an Android view as Scroll events and touches with more than one
 * finger as ExtraPointerDetected. Single-pointer touches are routed from the view's Touch event
 * into a GestureDetector with long press turned off, which calls OnScroll on this listener.
 * Dispose unsubscribes from the view.
 */
using System;
using Android.Views;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.MvcAbstractions;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    public class SinglePointerScrollGestureRecognizer : GestureDetector.SimpleOnGestureListener, ISinglePointerScrollGestureRecognizer
    {
        private readonly GestureDetector _gestureDetector;
        private View _view;

        public SinglePointerScrollGestureRecognizer(View view)
        {
            _gestureDetector = new GestureDetector(view.Context, this);
            _gestureDetector.IsLongpressEnabled = false;
            _view = view;
            _view.Touch += ViewOnTouch;
        }

        public event Action<PixelCoordinates, PixelDelta> Scroll;

        public event Action ExtraPointerDetected;

        public override bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            // distanceX is the previous X minus the current X, so adding it to e2's X gives the
            // previous position. For example, a move from 90 to 100 gives distanceX -10,
            // coordinates 90 and delta +10. Negating the distance makes the delta point the way
            // the finger moved.
            var coordinates = PixelCoordinates.Create(e2.GetX() + distanceX, e2.GetY() + distanceY);
            var delta = PixelDelta.Make(-distanceX, -distanceY);

            Scroll.Raise(coordinates, delta);
            return true;
        }

        public override bool OnDown(MotionEvent e) => true;

        private void ViewOnTouch(object v, View.TouchEventArgs e)
        {
            var count = e.Event.PointerCount;
            
            // Events with extra pointers never reach the detector, and Handled is left unset for
            // them.
            if (count > 1)
            {
                ExtraPointerDetected.Raise();
                return;
            }
            
            // An event with zero pointers is ignored.
            if (count == 1)
            {
                e.Handled = _gestureDetector.OnTouchEvent(e.Event);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _view.Touch -= ViewOnTouch;
                _view = null;
            }

            base.Dispose(disposing);
        }
    }
}
