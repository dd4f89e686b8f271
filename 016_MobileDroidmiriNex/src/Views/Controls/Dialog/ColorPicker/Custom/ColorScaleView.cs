/*
 * Draws a vertical gradient strip with a horizontal marker box the user drags up and down. Colors,
 * a list of ColorRange, becomes one top-to-bottom gradient across the padded area. Position is the
 * fraction of that area's height at which the box is centred. A touch down or move turns the
 * finger's Y into a clamped Position. Each real change redraws and raises PositionChanged, which
 * lets a two-way binding push the value out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models;
using MvvmCross.Binding.BindingContext;
using Color = Core.Framework.Extension.System.Color;
using EventExtensions = Core.Framework.Extension.Extensions.EventExtensions;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom
{
    [Register("mobile.droid.mirinex.views.colorpicker.ColorScaleView")]
    public class ColorScaleView : View
    {
        private readonly float _boxCornerRadius;
        private readonly float _boxHeight;
        private readonly Android.Graphics.Color _boxInnerColor;
        private readonly Android.Graphics.Color _boxOuterColor;
        private readonly float _boxStrokeWidth;

        private IReadOnlyList<ColorRange> _colors;
        /// <summary>
        /// A fraction of AreaHeight; touch input only ever sets values from 0 to 1.
        /// </summary>
        private double _position;

        public ColorScaleView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            using var typedArray = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.ColorScaleView);
            _boxOuterColor = typedArray.GetColor(Resource.Styleable.ColorScaleView_ColorScaleView_boxOuterColor, default);
            _boxInnerColor = typedArray.GetColor(Resource.Styleable.ColorScaleView_ColorScaleView_boxInnerColor, default);
            _boxHeight = typedArray.GetDimension(Resource.Styleable.ColorScaleView_ColorScaleView_boxHeight, 0f);
            _boxStrokeWidth = typedArray.GetDimension(Resource.Styleable.ColorScaleView_ColorScaleView_boxStrokeWidth, 0f);
            _boxCornerRadius = typedArray.GetDimension(Resource.Styleable.ColorScaleView_ColorScaleView_boxCornerRadius, 0f);
        }

        [UsedImplicitly]
        public double Position
        {
            get => _position;
            set
            {
                // Equal values return before the event, so a binding that writes back the value it
                // just read does not raise PositionChanged again.
                if (_position.Equals(value))
                {
                    return;
                }

                _position = value;
                Invalidate();
                EventExtensions.Raise(PositionChanged, this);
            }
        }

        [UsedImplicitly]
        public event EventHandler PositionChanged;

        public IReadOnlyList<ColorRange> Colors
        {
            get => _colors;
            set
            {
                // The comparison is by reference. Changing the same list in place, or assigning it
                // again, does not trigger a redraw.
                if (ReferenceEquals(_colors, value))
                {
                    return;
                }

                _colors = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The drawable area is the view minus its padding. The horizontal edges use PaddingStart
        /// and PaddingEnd.
        /// </summary>
        private int AreaBottom => Height - PaddingBottom;
        private int AreaRight => Width - PaddingEnd;
        private int AreaTop => PaddingTop;
        private int AreaLeft => PaddingStart;
        private int AreaHeight => Height - PaddingTop - PaddingBottom;

        public override void Draw(Canvas canvas)
        {
            // A null or empty list draws nothing. This also keeps CreateGradientPaint from calling
            // Last on an empty list.
            if (Colors == default || Colors.Count == 0)
            {
                return;
            }

            var left = AreaLeft;
            var top = AreaTop;
            var right = AreaRight;
            var bottom = AreaBottom;

            canvas.DrawRect(left, top, right, bottom, CreateGradientPaint(left, top, bottom));

            // Example: top 10, AreaHeight 200 and Position 0.25 give a centre of 60. A box height
            // of 20 then spans 50 to 70.
            var centerY = (float)(top + (AreaHeight * Position));
            var boxTop = centerY - (_boxHeight / 2f);
            var boxBottom = centerY + (_boxHeight / 2f);
            canvas.DrawRect(left, boxTop, right, boxBottom, CreateInnerPaint());
            // The outline rectangle grows by one stroke width on every side, so it frames the
            // inner rectangle instead of sitting on top of it.
            canvas.DrawRect(left - _boxStrokeWidth, boxTop - _boxStrokeWidth, right + _boxStrokeWidth, boxBottom + _boxStrokeWidth, CreateOutlinePaint());
        }

        private Paint CreateGradientPaint(float left, float top, float bottom)
        {
            var paint = new Paint();
            paint.SetStyle(Paint.Style.Fill);

            // N ranges give N + 1 stops: each range's start colour, then the last range's end
            // colour. Three ranges give four stops.
            var colors = new int[Colors.Count + 1];
            for (var i = 0; i < Colors.Count; i++)
            {
                colors[i] = Colors[i].StartColor.ToAndroidColor().ToArgb();
            }
            colors[colors.Length - 1] = Colors.Last().EndColor.ToAndroidColor().ToArgb();
            // x0 equals x1, so the gradient runs only vertically. No positions are passed, so the
            // stops are evenly spaced and each range gets an equal share of the height. Clamp
            // repeats the end colours beyond the bounds.
            var gradient = new LinearGradient(left, top, left, bottom, colors, default, Shader.TileMode.Clamp);
            paint.SetShader(gradient);

            return paint;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Returning true for Down keeps the following Move events coming to this view. Other
            // actions, such as Up, go to the base class.
            if (e.Action == MotionEventActions.Down || e.Action == MotionEventActions.Move)
            {
                var y = e.GetY();
                if (y < AreaTop)
                {
                    Position = 0d;
                }
                else if (y > AreaBottom)
                {
                    Position = 1d;
                }
                else
                {
                    // Example: AreaTop 10, AreaHeight 200 and a touch at y 110 give (110 - 10) /
                    // 200 = 0.5.
                    Position = (y - AreaTop) / AreaHeight;
                }

                return true;
            }

            return base.OnTouchEvent(e);
        }

        private Paint CreateOutlinePaint()
        {
            var paint = new Paint
            {
                Color = _boxOuterColor,
                StrokeWidth = _boxStrokeWidth,
                AntiAlias = true,
                Dither = true,
            };
            // Both box paints use the corner radius from the attributes as a CornerPathEffect.
            paint.SetPathEffect(new CornerPathEffect(_boxCornerRadius));
            paint.SetStyle(Paint.Style.Stroke);
            return paint;
        }

        private Paint CreateInnerPaint()
        {
            // This paint also uses Stroke style, so the inner box is drawn as an outline in the
            // inner colour, not filled.
            var paint = new Paint
            {
                Color = _boxInnerColor,
                StrokeWidth = _boxStrokeWidth,
                AntiAlias = true,
                Dither = true,
            };
            paint.SetPathEffect(new CornerPathEffect(_boxCornerRadius));
            paint.SetStyle(Paint.Style.Stroke);
            return paint;
        }
    }
}
