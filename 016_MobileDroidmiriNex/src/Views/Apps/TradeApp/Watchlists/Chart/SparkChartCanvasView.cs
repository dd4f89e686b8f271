/*
 * Draws a small line chart of a price series straight onto a canvas. Setting Points computes the
 * series' min and max once and requests a redraw. OnDraw maps each value to a pixel: the index
 * becomes x across Width, and the value becomes y between that min and max over Height. It then
 * paints a gradient fill and, on top, a stroke. DirectionType chooses the line color, and a new
 * value recomputes the color and redraws.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using AndroidX.Core.Content.Resources;
using Core.Framework.Extension.Chart;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Extensions;
using Color = Android.Graphics.Color;
using PointF = Core.Framework.Extension.Chart.PointF;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists.Chart
{
    public class SparkChartCanvasView : View
    {
        private IReadOnlyList<double> _points;
        /// <summary>
        /// This holds the min and max of the current Points. It is refreshed only when Points is
        /// assigned, not on each draw.
        /// </summary>
        private MinMax _pointMinMax;
        private SparkChartDirectionType _directionType;
        private Color _lineColor;

        public SparkChartCanvasView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The color is set here from the initial DirectionType, because the setter ignores an
            // unchanged value and would never compute it. Without this call OnDraw would have no
            // line color until the direction changes.
            UpdateLineColor();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // With a null or empty series, nothing is drawn beyond the base background.
            if (Points == null || Points.Count == 0)
                return;

            var chartPoints = CreateCanvasPoints();

            // The fill uses a more transparent form of the line color and fades toward fully
            // transparent. The gradient is drawn before the stroke so the line stays on top of it.
            var gradientColor = _lineColor.AddTransparency(20);
            var centerColor = ColorExtensions.ColorFromResourceId(Android.Resource.Color.Transparent);

            canvas.DrawGradient(chartPoints, gradientColor, centerColor);
            canvas.DrawStroke(chartPoints, _lineColor);
        }

        private PointF[] CreateCanvasPoints()
        {
            // One x pixel is derived per index, spread over the current Width. Width and Height
            // are read at draw time, so a resize gives a new mapping on the next draw.
            var xTransformation = new IndexToPixelsTransformation(Width, Points.Count);
            var yTransformation = YTransformationFactory.Create(_pointMinMax.Min, _pointMinMax.Max, Height, 2);

            var canvasPoints = new PointF[Points.Count];

            for (int i = 0; i < canvasPoints.Length; i++)
            {
                var xValue = xTransformation.GetPixelByIndex(i);
                // Prices are doubles and are narrowed to float for PointF.
                var yValue = (float)yTransformation.GetPixelByPrice(Points[i]);

                canvasPoints[i] = new PointF(xValue, yValue);
            }

            return canvasPoints;
        }

        public IReadOnlyList<double> Points
        {
            get
            {
                return _points;
            }

            set
            {
                _points = value;
                // Min and max are computed before Invalidate, so the redraw already sees the new
                // range. Assigning null skips the recalculation and leaves the old range, but
                // OnDraw then returns before using it.
                CalculateRoiMinMax();
                Invalidate();
            }
        }

        private void CalculateRoiMinMax()
        {
            if (Points == null)
                return;

            _pointMinMax = Points.GetMinMax();
        }

        public SparkChartDirectionType DirectionType
        {
            get { return _directionType; }
            [UsedImplicitly]
            set
            {
                // An equal value returns early, so there is no color lookup and no redraw.
                if (_directionType == value)
                    return;

                _directionType = value;
                UpdateLineColor();
                Invalidate();
            }
        }

        private void UpdateLineColor()
        {
            _lineColor = ColorExtensions.ColorFromResourceId(GetLineColorId());
        }

        private int GetLineColorId()
        {
            // A value outside the three handled directions throws ArgumentOutOfRangeException
            // instead of falling back to a color.
            return DirectionType switch
            {
                SparkChartDirectionType.Neutral => Resource.Color.default_text,
                SparkChartDirectionType.Positive => Resource.Color.text_green,
                SparkChartDirectionType.Negative => Resource.Color.text_red,
                _ => throw new System.ArgumentOutOfRangeException($"Can not determine color for {DirectionType}")
            };
        }
    }
}
