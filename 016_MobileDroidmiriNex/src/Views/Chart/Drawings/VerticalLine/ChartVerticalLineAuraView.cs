/*
 * Highlights a vertical chart line with a thick full-height stroke of Color at the x pixel that
 * the chart's date-time calculator returns for DateTime. The view subscribes to date-time
 * transformation events through ChartContext. It redraws on each such event and on every DateTime,
 * ChartContext or Color assignment. OnDraw uses the same calculator call and bounds checks as the
 * vertical anchor view, with the y-axis width read from resources on attach as the right bound.
 */
using Core.Framework.Extension.Extensions;
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;
using Color = Android.Graphics.Color;
using Path = Android.Graphics.Path;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.VerticalLine
{
    public class ChartVerticalLineAuraView : ViewWithMemoryTracking, IDateTimeTransformationChangedListener
    {
        public ChartVerticalLineAuraView(Context context, IAttributeSet attrs) : base(context, attrs)
        {

        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            if (Resources != null)
            {
                _yAxisWidth = Resources.GetDimension(Resource.Dimension.y_axis_width);
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            var calculator = ChartContext?.DateTimeTransformationCalculator;
            var transformation = ChartContext?.DateTimeTransformation;
            
            // Drawing needs a transformation, a calculator and a date; any missing one leaves the
            // view blank.
            if (transformation == null || !DateTime.HasValue || canvas == null || calculator == null)
            {
                return;
            }

            var lineX = calculator.GetAbsolutePixelByDateTime(transformation, DateTime.Value);
            // An unmapped date or an x outside 0 to Width minus the axis width draws nothing; for
            // example, with Width 1000 and axis width 100, x = 950 is skipped.
            if (!lineX.HasValue || lineX < 0 || lineX > Width - _yAxisWidth)
            {
                return;
            }
            
            var lineFloatX = lineX.Value.ToFloat();
            // The 10-unit width goes through ToPixels before it becomes the stroke width; the
            // stroke is centred on the line, so half of it falls on each side of x.
            var auraLineWidth = 10d.ToPixels().ToFloat();
            // The paint is described by colour, width and stroke style and is fetched from
            // PaintCache rather than created here.
            var paintKey = new PaintKey(
                Color.ToPclColor(),
                auraLineWidth,
                FillType.Stroke
                );
            var paint = PaintCache.Instance.GetImmutablePaint(paintKey);
            // A new Path is built on each draw, running from the top (0) to the bottom (Height) of
            // the view.
            var path = new Path();
            path.MoveTo(lineFloatX, 0);
            path.LineTo(lineFloatX, Height);
            
            canvas.DrawPath(path, paint);
        }

        public DateTime? DateTime
        {
            get { return _dateTime; }
            [UsedImplicitly]
            set { _dateTime = value; Invalidate(); }
        }

        [MvvmCross.Binding.Attributes.MvxSetToNullAfterBinding]
        public IChartContext ChartContext
        {
            get { return _chartContext; }
            [UsedImplicitly]
            set
            {
                // The old context is unsubscribed before the new one is stored; null only
                // detaches.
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

        public void OnDateTimeTransformationChanged()
        {
            Invalidate();
        }

        public Color Color
        {
            get { return _color; }
            [UsedImplicitly]
            set { _color = value; Invalidate(); }
        }

        private IChartContext _chartContext;
        private Color _color;
        private DateTime? _dateTime;
        private float _yAxisWidth;
    }
}
