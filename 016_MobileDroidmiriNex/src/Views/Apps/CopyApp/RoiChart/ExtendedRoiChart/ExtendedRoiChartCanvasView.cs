/*
 * Extends the ROI canvas with a background grid and two dots that mark the minimum and maximum ROI
 * points, all drawn in the Predraw hook before the base class draws the line. Its Y mapping is
 * read through a shared canvas context set from outside, not computed by the base class. Grid line
 * positions and extremum points are pushed in through setters, and each setter requests a redraw.
 * The grid is drawn only when both line collections are non-empty, and the dots only when both
 * extremums are set.
 */
using System.Collections.Generic;
using System.Linq;

using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;

using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart
{
    [Register("ctrader.ExtendedRoiChartCanvasView")]
    public class ExtendedRoiChartCanvasView : RoiChartCanvasView
    {
        /// <summary>
        /// Pixel Y positions of the horizontal grid lines. It starts empty so the Count checks in
        /// Predraw work before any setter runs.
        /// </summary>
        private ICollection<float> _horizontalLines = new float[0];

        private ICollection<float> _verticalLines = new float[0];
        
        [CanBeNull]
        private ICanvasContext _canvasContext;

        /// <summary>
        /// Dot position in this view's pixel coordinates. It is null until set and null again after
        /// ResetExtremums.
        /// </summary>
        private PointF _maximumExtremum;

        private PointF _minimumExtremum;

        public ExtendedRoiChartCanvasView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Replaces the base mapping with the context's mapping. While no context is set this is
        /// null, and the base OnDraw then skips the line.
        /// </summary>
        protected override IYTransformation YTransformation => _canvasContext?.YTransformation;

        public void SetVerticalLines(ICollection<float> verticalLines)
        {
            _verticalLines = verticalLines;

            Invalidate();
        }

        public void SetHorizontalLines(ICollection<float> horizontalLines)
        {
            _horizontalLines = horizontalLines;

            Invalidate();
        }

        #region Overrides of RoiChartCanvasView

        protected override void Predraw(Canvas canvas)
        {
            base.Predraw(canvas);

            // Both collections are required because vertical lines start at the first horizontal
            // line's Y, and First would throw on an empty collection.
            if (_verticalLines.Count > 0 && _horizontalLines.Count > 0)
            {
                DrawGrid(canvas);
            }
            
            DrawExtremumLabels(canvas);
        }

        private void DrawExtremumLabels(Canvas canvas)
        {
            // The dots are drawn as a pair or not at all, so one set extremum alone shows nothing.
            if (_minimumExtremum == null || _maximumExtremum == null)
            {
                return;
            }

            var paint = PaintCache.Instance.GetImmutableFillPaint(Resource.Color.bright_gray);

            canvas.DrawCircle(_minimumExtremum.X, _minimumExtremum.Y,
                2.5.ToPixels().ToFloat(), paint);
            canvas.DrawCircle(_maximumExtremum.X, _maximumExtremum.Y,
                2.5.ToPixels().ToFloat(), paint);
        }

        private void DrawGrid(Canvas canvas)
        {
            var paint = PaintCache.Instance.GetImmutableAntiAliasedStrokePaint(Resource.Color.dashboard_graphics_color);

            foreach (var horizontalLine in _horizontalLines)
            {
                // Each horizontal line spans the full width of the view.
                canvas.DrawLine(0, horizontalLine, Width, horizontalLine, paint);
            }

            // Vertical lines run from the Y of the first horizontal line, in collection order,
            // down to the bottom edge. For example, with horizontal lines {40, 120} and a Height
            // of 300, each vertical line spans Y 40 to 300.
            var yOfFirstHorizontalLine = _horizontalLines.First();
            foreach (var verticalLine in _verticalLines)
            {
                canvas.DrawLine(verticalLine, yOfFirstHorizontalLine, verticalLine, Height, paint);
            }
        }
        #endregion


        /// <summary>
        /// The context is stored rather than copied, so YTransformation reads its current mapping
        /// on every draw.
        /// </summary>
        public void SetCanvasContext([NotNull] ICanvasContext canvasContext)
        {
            _canvasContext = canvasContext;
            Invalidate();
        }

        /// <summary>
        /// The coordinates are pixels in this view, narrowed from double to float.
        /// </summary>
        public void SetMinimumExtremum(double x, double y)
        {
            _minimumExtremum = new PointF((float)x, (float)y);
            Invalidate();
        }

        public void SetMaximumExtremum(double x, double y)
        {
            _maximumExtremum = new PointF((float)x, (float)y);

            Invalidate();
        }

        /// <summary>
        /// Clears both dots together, so DrawExtremumLabels skips drawing until both are set again.
        /// </summary>
        public void ResetExtremums()
        {
            _minimumExtremum = null;
            _maximumExtremum = null;
            Invalidate();
        }
    }
}
