/*
 * Arranges child views in rows that fill from the right edge leftward and wrap downward when a row
 * runs out of width. OnMeasure walks the visible children in order to count rows and size the
 * layout, and OnLayout repeats the same walk mirrored from the right edge to place them. Both
 * passes share _lineHeight, so every row is as tall as the tallest measured child, and OnLayout
 * depends on OnMeasure having run first.
 */
using System;

using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

using Math = System.Math;

namespace Mobile.Droid.miriNex.Views.Composition
{
    [Register("ctrader.RightAlignedLineOrColumnLayout")]
    public class RightAlignedLineOrColumnLayout : ViewGroup
    {
        /// <summary>
        /// Tallest measured child height seen so far; it is the row step in both passes, so rows
        /// are uniform rather than sized per row.
        /// </summary>
        private int _lineHeight;

        public RightAlignedLineOrColumnLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public RightAlignedLineOrColumnLayout(Context context) : base(context)
        {
        }

        public RightAlignedLineOrColumnLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // All padding and position arithmetic is checked, so an int overflow throws
            // OverflowException instead of wrapping around.
            checked
            {
                var width = MeasureSpec.GetSize(widthMeasureSpec) - PaddingLeft - PaddingRight;
                var height = MeasureSpec.GetSize(heightMeasureSpec) - PaddingTop - PaddingBottom;

                var xpositon = PaddingLeft;
                var ypostion = PaddingTop;

                // An AtMost parent height is passed on as AtMost; Exactly and Unspecified both
                // become Unspecified, so children report their natural height.
                var childHeightMeasureSpec = MeasureSpec.MakeMeasureSpec(height, MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.AtMost ? MeasureSpecMode.AtMost : MeasureSpecMode.Unspecified);

                for (var i = 0; i < ChildCount; i++)
                {
                    var child = GetChildAt(i);

                    if (child.Visibility == ViewStates.Gone)
                        continue;

                    // Each child may be at most the content width, which keeps a single child from
                    // being wider than one row.
                    child.Measure(MeasureSpec.MakeMeasureSpec(width, MeasureSpecMode.AtMost), childHeightMeasureSpec);

                    var childw = child.MeasuredWidth;

                    _lineHeight = Math.Max(_lineHeight, child.MeasuredHeight);

                    // Wraps when this child would pass the right content edge. Example with no
                    // padding and width 300, three children 120 wide: x goes 0→120→240, then
                    // 240+120=360>300, so the third starts a second row.
                    if (xpositon + childw > width + PaddingLeft)
                    {
                        xpositon = PaddingLeft;
                        ypostion += _lineHeight;
                    }

                    xpositon = xpositon + childw;
                }

                // Unspecified takes the content height (rows times _lineHeight); AtMost takes it
                // only when it is smaller than the limit; Exactly keeps the given size.
                if (MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.Unspecified || (MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.AtMost && ypostion + _lineHeight - PaddingTop < height))
                    height = ypostion + _lineHeight - PaddingTop;

                SetMeasuredDimension(width + PaddingLeft + PaddingRight, height + PaddingTop + PaddingBottom);
            }
        }

        protected override void OnLayout(Boolean changed, int left, int top, int right, int bottom)
        {
            checked
            {
                // Placement starts at the right content edge, so the first child ends up rightmost
                // in its row.
                var xpostion = right - left - PaddingRight;
                var ypostion = PaddingTop;

                for (var i = 0; i < ChildCount; i++)
                {
                    var child = GetChildAt(i);

                    if (child.Visibility == ViewStates.Gone)
                        continue;

                    var childw = child.MeasuredWidth;
                    var childh = child.MeasuredHeight;

                    // Mirrors the measure wrap test from the other side. With width 300: children
                    // of 120 sit at 180–300 and 60–180, and the third would start at -60 < 0, so
                    // it moves to 180–300 on the next row.
                    if (xpostion - childw < PaddingLeft)
                    {
                        xpostion = right - left - PaddingRight;
                        ypostion += _lineHeight;
                    }

                    child.Layout(xpostion - childw, ypostion, xpostion, ypostion + childh);

                    xpostion = xpostion - childw;
                }
            }
        }
    }
}
