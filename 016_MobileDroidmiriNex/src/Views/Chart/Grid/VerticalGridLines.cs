/*
 * Draws vertical grid lines at bar indices chosen by the zoom level. The index step comes from
 * ZoomParameters.GetIndexDistanceForVerticalGridLines, and IsGridIndex decides which indices carry
 * a line. The walk starts at the viewport's first index and moves right one index at a time. Each
 * grid index is converted to an x pixel, and the walk stops at the first grid line past the view
 * width. Nothing is drawn while ZoomParameters or PanelViewModel is null or during a fling.
 * Setting StrokeColor or ZoomParameters invalidates the view.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Common.ViewModels.Chart;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Services.Performance;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.Droid.miriNex.Views.Chart.Grid
{
    public class VerticalGridLines : PanelSubView
    {
        private Color _strokeColor;
        private IZoomParameters _zoomParameters;

        public VerticalGridLines(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// A get-only auto property with no initializer, so it stays false.
        /// </summary>
        protected override bool DrawInFlingMode { get; }

        /// <summary>
        /// Only the viewport is checked here. The null ZoomParameters case is handled inside
        /// DrawOnCanvas.
        /// </summary>
        protected override bool IsDrawAllowed => PanelViewModel?.ChartContext.ViewPort != null;

        public Color StrokeColor
        {
            get { return _strokeColor; }
            [UsedImplicitly]
            set
            {
                _strokeColor = value;
                Invalidate();
            }
        }

        public IZoomParameters ZoomParameters
        {
            get { return _zoomParameters; }
            set
            {
                _zoomParameters = value;
                Invalidate();
            }
        }

        protected override void DrawOnCanvas(Canvas canvas)
        {
            // The IsInFlingMode check skips grid drawing while a fling runs, even when the base
            // would otherwise call this method.
            if (ZoomParameters == null || PanelViewModel == null || IsInFlingMode) return;

            using (SystemTrace.Measure())
            {
                var viewPort = PanelViewModel.ChartContext.ViewPort;
                var dateTimeTransformation = PanelViewModel.ChartContext.DateTimeTransformation;
                var dateTimeTransformationCalculator = PanelViewModel.ChartContext.DateTimeTransformationCalculator;
                var strokePaint = PaintCache.Instance.GetImmutableStrokePaint(StrokeColor, 1f);

                // The step is computed once per draw from the current zoom parameters and
                // Resources.
                var step = ZoomParameters.GetIndexDistanceForVerticalGridLines(Resources);
                var height = Height;
                var width = Width;
                // The loop has no condition. The return below, reached when a grid line's pixel
                // passes the width, is what ends the walk.
                for (var index = viewPort.XCoordinate.Index; true; index++)
                {
                    var isGridIndex = index.IsGridIndex(step);
                    if (isGridIndex)
                    {
                        var indexValue = (float) dateTimeTransformationCalculator.GetPixelByIndex(dateTimeTransformation, index);
                        // The comparison is strict, so a line landing exactly on x == width is
                        // still drawn.
                        if (indexValue > width) return;

                        canvas.DrawLine(indexValue, 0, indexValue, height, strokePaint);
                    }
                }
            }
        }
    }
}
