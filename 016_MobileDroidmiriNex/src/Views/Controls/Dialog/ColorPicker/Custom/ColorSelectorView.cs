/*
 * Draws a circular marker over a two-dimensional colour area, filled with CurrentColor and placed
 * at CirclePosition. CirclePosition holds X and Y fractions of the padded area. A touch turns the
 * finger's coordinates into clamped fractions, sets CirclePosition and raises
 * CirclePositionChanged for a two-way binding. The _needsColorRefresh flag links the two
 * properties. A position change caused by touch holds back the redraw until CurrentColor is set
 * next, so the marker does not appear at its new place with the old fill.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Color = Core.Framework.Extension.System.Color;
using Point = Core.Framework.Extension.Chart.Point;
using EventExtensions = MvvmCross.Platform.Core.MvxDelegateExtensionMethods;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom
{
    [Register("mobile.droid.mirinex.views.colorpicker.ColorSelectorView")]
    public sealed class ColorSelectorView : View
    {
        private readonly Android.Graphics.Color _circleInnerColor;
        private readonly Android.Graphics.Color _circleOuterColor;
        private readonly float _circleRadius;
        private readonly float _circleStrokeWidth;
        private Color _currentColor;
        private Point _circlePosition;
        /// <summary>
        /// Only OnTouchEvent sets this flag, and only the CurrentColor setter clears it.
        /// </summary>
        private bool _needsColorRefresh;

        public ColorSelectorView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            using var typedArray = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.ColorSelectorView);
            _circleOuterColor = typedArray.GetColor(Resource.Styleable.ColorSelectorView_ColorSelectorView_circleOuterColor, default);
            _circleInnerColor = typedArray.GetColor(Resource.Styleable.ColorSelectorView_ColorSelectorView_circleInnerColor, default);
            _circleRadius = typedArray.GetDimension(Resource.Styleable.ColorSelectorView_ColorSelectorView_circleRadius, 0f);
            _circleStrokeWidth = typedArray.GetDimension(Resource.Styleable.ColorSelectorView_ColorSelectorView_circleStrokeWidth, 0f);
        }

        public Color CurrentColor
        {
            get => _currentColor;
            [UsedImplicitly]
            set
            {
                // If the colour is unchanged but a touch moved the marker, the view must still
                // redraw once. Otherwise the marker would stay at its old place whenever the new
                // spot yields the same colour.
                if (_currentColor == value)
                {
                    if (_needsColorRefresh)
                    {
                        _needsColorRefresh = false;
                        Invalidate();
                    }
                    return;
                }

                _currentColor = value;
                // The flag is cleared here because the Invalidate below also draws the pending
                // position.
                _needsColorRefresh = false;
                Invalidate();
            }
        }

        public Point CirclePosition
        {
            get => _circlePosition;
            set
            {
                if (_circlePosition.Equals(value))
                {
                    return;
                }

                _circlePosition = value;

                // With the flag set, the redraw is left to the next CurrentColor assignment. A
                // position set from outside, with the flag clear, redraws at once.
                if (!_needsColorRefresh)
                {
                    Invalidate();
                }

                // The event is raised whether or not the redraw was held back, so the bound
                // position always follows the touch.
                EventExtensions.Raise(CirclePositionChanged, this);
            }
        }

        [UsedImplicitly]
        public event EventHandler CirclePositionChanged;

        private int AreaBottom => Height - PaddingBottom;
        private int AreaRight => Width - PaddingEnd;
        private int AreaTop => PaddingTop;
        private int AreaLeft => PaddingStart;
        private int AreaWidth => Width - PaddingStart - PaddingEnd;
        private int AreaHeight => Height - PaddingTop - PaddingBottom;

        public override void Draw(Canvas canvas)
        {
            base.Draw(canvas);

            var left = AreaLeft;
            var top = AreaTop;
            // Example: AreaLeft 8, AreaWidth 300 and X 0.5 give a centre x of 8 + 150 = 158.
            var centerX = left + AreaWidth * CirclePosition.X;
            var centerY = top + AreaHeight * CirclePosition.Y;

            // Example: radius 20 and stroke 4. The fill has radius 14. The inner ring, centred at
            // 16, covers 14 to 18. The outer ring, centred at 20, covers 18 to 22. The fill and
            // both rings meet with no gaps.
            canvas.DrawCircle((float)centerX, (float)centerY, _circleRadius - (_circleStrokeWidth * 1.5f), CreateFillCirclePaint());
            canvas.DrawCircle((float)centerX, (float)centerY, _circleRadius - (_circleStrokeWidth * 1f), CreateInnerCirclePaint());
            canvas.DrawCircle((float)centerX, (float)centerY, _circleRadius, CreateOutlineCirclePaint());
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down || e.Action == MotionEventActions.Move)
            {
                var x = e.GetX();
                var y = e.GetY();

                // Touches outside the padded area clamp to 0 or 1 on each axis, so the marker can
                // be dragged to an edge but not past it.
                double x1;
                if (x < AreaLeft)
                {
                    x1 = 0d;
                }
                else if (x > AreaRight)
                {
                    x1 = 1d;
                }
                else
                {
                    // Example: AreaLeft 8, AreaWidth 300 and a touch at x 233 give 225 / 300 =
                    // 0.75.
                    x1 = (x - AreaLeft) / AreaWidth;
                }

                double y1;
                if (y < AreaTop)
                {
                    y1 = 0d;
                }
                else if (y > AreaBottom)
                {
                    y1 = 1d;
                }
                else
                {
                    y1 = (y - AreaTop) / AreaHeight;
                }

                var point = new Point(x1, y1);
                // The flag is set only when the point really changes. If it were set for an equal
                // point, the setter would return early and nothing would ever clear the flag
                // through a colour change.
                if (!Equals(CirclePosition, point))
                {
                    // The flag is set before the assignment so the setter sees it and skips its
                    // own Invalidate.
                    _needsColorRefresh = true;
                    CirclePosition = point;
                }

                return true;
            }

            return base.OnTouchEvent(e);
        }

        private Paint CreateOutlineCirclePaint()
        {
            var paint = new Paint
            {
                Color = _circleOuterColor,
                StrokeWidth = _circleStrokeWidth,
                AntiAlias = true,
                Dither = true,
            };
            paint.SetStyle(Paint.Style.Stroke);
            return paint;
        }

        private Paint CreateInnerCirclePaint()
        {
            var paint = new Paint
            {
                Color = _circleInnerColor,
                StrokeWidth = _circleStrokeWidth,
                AntiAlias = true,
                Dither = true,
            };
            paint.SetStyle(Paint.Style.Stroke);
            return paint;
        }

        private Paint CreateFillCirclePaint()
        {
            var paint = new Paint
            {
                Color = CurrentColor.ToAndroidColor(),
                AntiAlias = true,
                Dither = true,
            };
            paint.SetStyle(Paint.Style.Fill);
            return paint;
        }
    }
}
