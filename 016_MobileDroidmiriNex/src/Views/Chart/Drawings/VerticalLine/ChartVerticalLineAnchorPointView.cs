/*
 * Draws the anchor marker of a vertical chart line at the view's vertical centre, at the x pixel
 * that the chart's date-time calculator gives for DateTime. DateTime and ChartContext come from
 * bindings. Setting either one, or a date-time transformation event received through the
 * ChartContext subscription, invalidates the view so OnDraw maps the date again. The y-axis width,
 * loaded on attach, bounds the drawable area on the right.
 */
using Core.Framework.Extension.Extensions;
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.VerticalLine
{
    public class ChartVerticalLineAnchorPointView : ViewWithMemoryTracking, IDateTimeTransformationChangedListener
    {
        public ChartVerticalLineAnchorPointView(Context context, IAttributeSet attrs) : base(context, attrs)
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

            // The calculator and the transformation both come from the same context, and drawing
            // needs both plus a date; if any one is missing, the view stays blank.
            if (transformation == null || calculator == null || !DateTime.HasValue || canvas == null)
            {
                return;
            }
            
            var lineX = calculator.GetAbsolutePixelByDateTime(transformation, DateTime.Value);
            // The calculator may return no pixel, and positions left of 0 or past the plot width
            // are skipped. For example, with Width 1000 and an axis width of 100, any x above 900
            // is not drawn, so the marker never sits over the axis strip.
            if (!lineX.HasValue || lineX < 0 || lineX > Width - _yAxisWidth)
            {
                return;
            }
      
            var lineFloatX = lineX.Value.ToFloat();
            canvas.DrawAnchorPoint(lineFloatX, Height / 2f);
        }

        public DateTime? DateTime
        {
            get { return _dateTime; }
            set { _dateTime = value; Invalidate(); }
        }

        [MvvmCross.Binding.Attributes.MvxSetToNullAfterBinding]
        public IChartContext ChartContext
        {
            get { return _chartContext; }
            set
            {
                // The old context is unsubscribed before the new one is stored, so the view never
                // listens to two contexts; null only detaches.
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

        private IChartContext _chartContext;
        private DateTime? _dateTime;
        private float _yAxisWidth;
    }
}
