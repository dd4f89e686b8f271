/*
 * Reports raw touch phases on one view as TouchDown, TouchUp and TouchCancelled events, each
 * carrying view-local pixel coordinates. It subscribes to Touch in the constructor and
 * unsubscribes in Dispose.
 */
using System;
using Android.Views;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    public class TouchGestureRecognizer : ITouchGestureRecognizer, IDisposable
    {
        private View _view;

        public TouchGestureRecognizer (View view)
        {
            _view = view;
            _view.Touch += ViewOnTouch;
        }

        public event Action<PixelCoordinates> TouchDown;
        public event Action<PixelCoordinates> TouchUp;
        public event Action<PixelCoordinates> TouchCancelled;

        private void ViewOnTouch (object v, View.TouchEventArgs e)
        {
            // Action is compared as a whole value, so move events, pointer events and other
            // actions raise nothing.
            if (e.Event.Action == MotionEventActions.Down)
            {
                TouchDown.Raise (PixelCoordinates.Create (e.Event.GetX (), e.Event.GetY ()));
            }

            if (e.Event.Action == MotionEventActions.Up)
            {
                TouchUp.Raise (PixelCoordinates.Create (e.Event.GetX (), e.Event.GetY ()));
            }

            if (e.Event.Action == MotionEventActions.Cancel)
            {
                TouchCancelled.Raise(PixelCoordinates.Create (e.Event.GetX (), e.Event.GetY ()));
            }
        }

		public void Dispose () 
		{
			// Unsubscribes and clears the view reference, so no further events are raised after
			// disposal.
			_view.Touch -= ViewOnTouch;
			_view = null;
		}
    }
}
