/*
 * Collects small helpers for Android views. They cover click-to-command wiring, replacing gravity,
 * alpha and fade-in, enlarging a view's touch area through its parent, and hit-testing motion
 * events against a view's on-screen rectangle.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class ViewExtensions
    {
        public static ViewClickListener PrebindClick([NotNull]this View view, IMobileCommand command)
        {
            // The caller owns the returned listener and must dispose it to detach the click
            // handler.
            return new ViewClickListener(view, command);
        }

        public static void UpdateGravity([NotNull]this View view, GravityFlags gravityFlags)
        {
            // Replaces the layout params with new FrameLayout params that keep only width and
            // height. Margins and other fields are dropped, and the view must already have
            // LayoutParameters.
            var layoutParams = new FrameLayout.LayoutParams(view.LayoutParameters.Width, view.LayoutParameters.Height)
            {
                Gravity = gravityFlags
            };
            view.LayoutParameters = layoutParams;
        }

        public static void SetNonTransparent([NotNull]this View view, Context context)
        {
            var outValue = new TypedValue();
            // Reads the dimension resource as a raw float and uses it directly as alpha.
            context.Resources.GetValue(Resource.Dimension.non_transparent_alpha, outValue, true);
            view.Alpha = outValue.Float;
        }

        public static void SetVisible ([NotNull]this View view)
        {
            // Starts fully transparent before making the view visible, so the animation fades it
            // in from 0 to 1.
            view.Alpha = 0f;
            view.Visibility = true.ToViewState();
            view.Animate().Alpha(1f);
        }

        /// <summary>
        /// Waits for a layout pass, then gives the parent a TouchDelegate covering the view's hit
        /// rectangle grown on every side. Because a parent holds a single TouchDelegate, another
        /// call on a sibling replaces this one.
        /// </summary>
        public static void IncreaseTapableAreaForOnlyOneViewInParent (this View view, double extraTapAreaSizeInDiu)
        {
            EventHandler<View.LayoutChangeEventArgs> onLayoutChange = null;
            onLayoutChange = (sender, args) =>
            {
                // The size is converted from the given units to pixels on each layout change. For
                // example, if 8 units become 16 px, a 100x40 hit rect grows to 132x72.
                var extraTapAreaSizeInPx = extraTapAreaSizeInDiu.ToPixels().ToInt();
                var parentView = (View) view.Parent;

                // With no parent yet or an empty hit rect, the handler stays subscribed and
                // retries on the next layout change.
                if (parentView == null)
                    return;

                var touchRectangle = new Rect();
                view.GetHitRect(touchRectangle);

                if (touchRectangle.IsEmpty)
                    return;

                touchRectangle.Left -= extraTapAreaSizeInPx;
                touchRectangle.Top -= extraTapAreaSizeInPx;
                touchRectangle.Right += extraTapAreaSizeInPx;
                touchRectangle.Bottom += extraTapAreaSizeInPx;

                parentView.TouchDelegate = new TouchDelegate(touchRectangle, view);
                // Unsubscribes after the first successful setup, so later layout changes do not
                // update the enlarged area.
                view.LayoutChange -= onLayoutChange;
            };

            view.LayoutChange += onLayoutChange;
        }

        public static bool IsTapped(this View view, MotionEvent motionEvent)
        {
            // Uses raw screen coordinates to match the on-screen rectangle used in ContainsPoint.
            return view.ContainsPoint(motionEvent.RawX, motionEvent.RawY);
        }

        public static bool ContainsPoint(this View view, float x, float y)
        {
            var viewPositionOnScreen = new int[2];
            // The coordinates are truncated to int before the test, and a new two-element array is
            // allocated on each call.
            return ViewPositionUtilities.GetViewRectangleOnScreen (view, viewPositionOnScreen).Contains ((int) x, (int) y);
        }

        public static bool IsTappedOutside(this View view, MotionEvent motionEvent)
        {
            return !view.IsTapped(motionEvent);
        }
    }
}
