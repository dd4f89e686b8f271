/*
 * Draws a vertical marker line at one moment in time across a chart, optionally with a date label
 * box near the bottom. The view listens to the chart context's date-time transformation event and
 * redraws whenever the time-to-pixel mapping changes, as well as on any property change. OnDraw
 * converts DateTime to an x pixel through the context's calculator. It then draws either a
 * full-height line or a shortened line that ends at a rounded label box holding the user-time
 * string. Layout dimensions are read when the view is attached to a window, so they are zero
 * before that.
 */
using Core.Framework.Extension.Extensions;
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Services.Performance;
using Mobile.Views.Canvas;
using MvvmCross.Binding.Attributes;
using Path = Android.Graphics.Path;

namespace Mobile.Droid.miriNex.Views.Chart.Axises.Y
{
    public class DateTimeLineView : ViewWithLogs, IDateTimeTransformationChangedListener
    {
        /// <summary>
        /// Holds text bounds keyed by string and paint key, handed to GetTextBounds when the label
        /// is measured.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();
        private IChartContext _chartContext;
        private float _cornerRadius;
        private DateTime? _dateTime;
        private Color _labelBackgroundColor;
        private float _labelTopOffset;
        private float _labelVerticalPadding;
        private LineParameters _lineParameters;
        private bool _showLabel;
        private float _xAxisHeight;
        private float _xAxisLabelHorizontalPadding;
        private float _yAxisWidth;

        public DateTimeLineView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            using var typedArray = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.DateTimeLineView);
            // Only the line colour comes from the styled attributes, read from index 0 with 0 as
            // the default; the width is the app's default line width.
            _lineParameters = new LineParameters(typedArray.GetColor(0, 0), DefaultLineWidthProvider.GetDefaultLineWidthInPixels());
        }

        public DateTime? DateTime
        {
            get => _dateTime;
            set
            {
                _dateTime = value;
                Invalidate();
            }
        }

        public bool ShowLabel
        {
            get => _showLabel;
            set
            {
                _showLabel = value;
                Invalidate();
            }
        }

        public LineParameters LineParameters
        {
            get => _lineParameters;
            set
            {
                if (_lineParameters.Equals(value))
                {
                    return;
                }

                _lineParameters = value;
                Invalidate();
            }
        }

        [MvxSetToNullAfterBinding]
        public IChartContext ChartContext
        {
            get => _chartContext;
            set
            {
                // Unsubscribes from the previous context first, so the view never listens to two
                // contexts. Because of MvxSetToNullAfterBinding, MvvmCross sets this to null when
                // bindings are cleared, which ends the subscription here.
                if (_chartContext != null)
                {
                     _chartContext.DateTimeTransformationChangedEvent.RemoveListener(this);
                }

                _chartContext = value;
                if (_chartContext != null)
                {
                    _chartContext.DateTimeTransformationChangedEvent.AddListener(this, true);  
                }

                Invalidate();
            }
        }

        public Color LabelBackgroundColor
        {
            get => _labelBackgroundColor;
            set
            {
                _labelBackgroundColor = value;
                Invalidate();
            }
        }

        public void OnDateTimeTransformationChanged()
        {
            Invalidate();
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Values read here feed GetRoundingRectangle and the text position; until the view is
            // attached they stay 0.
            if (Resources != null)
            {
                _labelVerticalPadding = Resources.GetDimension(Resource.Dimension.price_label_vertical_padding);
                _cornerRadius = Resources.GetDimension(Resource.Dimension.price_label_corner_radius);
                _xAxisHeight = Resources.GetDimension(Resource.Dimension.x_axis_height);
                _labelTopOffset = Resources.GetDimension(Resource.Dimension.x_axis_label_top_offset);
                _xAxisLabelHorizontalPadding = Resources.GetDimension(Resource.Dimension.x_axis_label_horizontal_padding);
                _yAxisWidth = Resources.GetDimension(Resource.Dimension.y_axis_panel_width);
            }
        }
        
        protected override void OnDraw(Canvas canvas)
        {
            var calculator = ChartContext?.DateTimeTransformationCalculator;
            var transformation = ChartContext?.DateTimeTransformation;
            // Nothing is drawn until a context with both a transformation and a calculator is
            // bound and a DateTime is set.
            if (transformation == null || calculator == null || DateTime == null || canvas == null)
            {
                return;
            }

            var absolutePixelUnOpt = calculator.GetAbsolutePixelByDateTime(transformation, DateTime.Value);
            // The line is hidden when the time maps to no pixel, lies left of 0, or lies right of
            // Width minus the Y axis width, so it never enters the price axis area.
            if (absolutePixelUnOpt == null || absolutePixelUnOpt < 0 || absolutePixelUnOpt > (Width- _yAxisWidth) )
            {
                return;
            }

            var xPixel = absolutePixelUnOpt.Value.ToFloat();

            using var _ = SystemTrace.Measure();

            Paint linePaint = _lineParameters.CreateLinePaint();

            if (ShowLabel)
            {
                PaintKey textPaintKey = PaintFactory.CreateForText(_lineParameters.Color);
                Paint textPaint = PaintCache.Instance.GetImmutablePaint(in textPaintKey);
                Paint strokeRectanglePaint = PaintCache.Instance.GetImmutableStrokeRectanglePaint(_lineParameters.Color);
                Paint fillRectanglePaint = PaintCache.Instance.GetImmutableFillPaint(LabelBackgroundColor);

                // The label shows the time converted by UtcToUserTime, not the raw DateTime,
                // formatted as hours:minutes followed by day.month.year.
                var utcDateTime = calculator.UtcToUserTime(DateTime.Value);
                string str = utcDateTime.ToString("HH:mm dd.MM.yyyy");
                var textBounds = textPaintKey.GetTextBounds(str, _textBoundsCache);

                var roundingRectangle = GetRoundingRectangle(xPixel, textBounds);

                var linePath = new Path();
                linePath.MoveTo(xPixel, 0);
                // With a label, the line stops at the top of the label box instead of running to
                // the bottom.
                linePath.LineTo(xPixel, roundingRectangle.top);
                canvas.DrawPath(linePath, linePaint);

                // The float overload of Canvas.drawRoundRect exists only from API 21, so older
                // devices get square corners.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    canvas.DrawRoundRect(roundingRectangle.left, roundingRectangle.top, roundingRectangle.right,
                        roundingRectangle.bottom, _cornerRadius, _cornerRadius, fillRectanglePaint);
                }
                else
                {
                    canvas.DrawRect(roundingRectangle.left, roundingRectangle.top, roundingRectangle.right,
                        roundingRectangle.bottom, fillRectanglePaint);
                }

                // The stroke is drawn after the fill so the border stays visible over the
                // background.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    canvas.DrawRoundRect(roundingRectangle.left, roundingRectangle.top, roundingRectangle.right,
                        roundingRectangle.bottom, _cornerRadius, _cornerRadius, strokeRectanglePaint);
                }
                else
                {
                    canvas.DrawRect(roundingRectangle.left, roundingRectangle.top, roundingRectangle.right,
                        roundingRectangle.bottom, strokeRectanglePaint);
                }

                var textX = roundingRectangle.left + _xAxisLabelHorizontalPadding;
                // The baseline sits one padding plus the text height below the top of the box.
                var textY = roundingRectangle.top + _labelVerticalPadding + textBounds.Height();

                canvas.DrawText(str, textX, textY, textPaint);
            }
            else
            {
                var linePath = new Path();
                linePath.MoveTo(xPixel, 0);
                linePath.LineTo(xPixel, Height);
                canvas.DrawPath(linePath, linePaint );
            }
        }

        /// <returns>(left, top, right ,bottom) values of rounded rectangle</returns>
        private (float left, float top, float right, float bottom) GetRoundingRectangle(float xPixel, Rect textBounds)
        {
            // Centres the box on xPixel but clamps its left edge at 0. For example, xPixel 30,
            // text width 100 and horizontal padding 6 give left max(0, -20) = 0 and right 0 + 100
            // + 12 = 112, so the box shifts right instead of being clipped.
            var left = Math.Max(0, xPixel - textBounds.Width() / 2);
            // The box sits in the x-axis strip at the bottom. With Height 500, axis height 40 and
            // top offset 4, top is 464; with text height 20 and vertical padding 3, bottom is 464
            // + 20 + 6 = 490.
            var top = Height - _xAxisHeight + _labelTopOffset;
            var bottom = top + textBounds.Height() + (_labelVerticalPadding * 2);
            var right = left + textBounds.Width() + _xAxisLabelHorizontalPadding * 2;

            (float, float, float, float) result = (left, top, right, bottom);
            return result;
        }
    }
}
