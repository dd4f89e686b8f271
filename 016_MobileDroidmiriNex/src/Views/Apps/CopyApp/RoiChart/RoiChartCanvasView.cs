/*
 * Draws an ROI series as a gradient fill under a stroked line that spans the full width of the
 * view. Setting Rois recomputes the value range and the Y mapping. A size change rebuilds the
 * mapping, because the mapping depends on Height. Points are spaced evenly on X by their index.
 * Subclasses draw beneath the line through Predraw, which runs first, and can supply their own Y
 * mapping by overriding YTransformation; the line colour follows IsLive.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Chart;

using JetBrains.Annotations;

using Mobile.Domain.Copy.Roi;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Extensions;

using System.Collections.Generic;
using System.Linq;

using PointF = Core.Framework.Extension.Chart.PointF;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart
{
    [Register("ctrader.RoiChartCanvasView")]
    public class RoiChartCanvasView : View
    {
        private readonly Color _demoColor;

        private readonly Color _liveColor;

        private bool _isLive;

        private IReadOnlyList<Domain.Copy.Roi.Roi> _rois;

        [CanBeNull]
        private IYTransformation _yTransformation;

        /// <summary>
        /// The minimum and maximum ROI percentage of the current series. It is left unchanged when
        /// Rois is set to null.
        /// </summary>
        private MinMax _roiMinMax;

        public RoiChartCanvasView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _liveColor = Resource.Color.widgets_turquoise.ColorFromResourceId();
            _demoColor = Resource.Color.dashboard_graphics_color.ColorFromResourceId();
        }

        private Color LineColor => IsLive ? _liveColor : _demoColor;

        [CanBeNull]
        protected virtual IYTransformation YTransformation => _yTransformation;

        public IReadOnlyList<Domain.Copy.Roi.Roi> Rois
        {
            get => _rois;
            [UsedImplicitly]
            set
            {
                // Order matters here, because the Y mapping is built from the min/max computed
                // just before it.
                _rois = value;
                CalculateRoiMinMax();
                CalculateYTransformation();
                Invalidate();
            }
        }

        public bool IsLive
        {
            get => _isLive;
            [UsedImplicitly]
            set
            {
                _isLive = value;
                Invalidate();
            }
        }

        protected virtual void Predraw(Canvas canvas)
        {
        }

        /// <summary>
        /// Sealed so that subclasses extend drawing only through Predraw.
        /// </summary>
        protected sealed override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            Predraw(canvas);

            // Predraw has already run, so a subclass's grid and dots still show when there is no
            // data or no mapping.
            if (Rois == null || Rois.Count == 0 || YTransformation == null)
            {
                return;
            }

            var points = CreatePoints(YTransformation);

            checked
            {
                // The fill's transparency amount is 20 for live and 30 for demo; it is passed to
                // AddTransparency inside a checked block.
                var opacity = (byte)(IsLive ? 20 : 30);

                var gradientColor = LineColor.AddTransparency(opacity);
                var transparentColor = Android.Resource.Color.Transparent.ColorFromResourceId();
                canvas.DrawGradient(points, gradientColor, transparentColor);
                canvas.DrawStroke(points, LineColor);
            }
        }

        private PointF[] CreatePoints(IYTransformation yTransformation)
        {
            // A single ROI is doubled into two points so its line still spans the view. For
            // example, with Rois.Count 1, count is 2, and index 1 maps back to ROI 0, so both
            // points share one Y.
            var count = Rois.Count == 1 ? 2 : Rois.Count;

            // Spreads count indices evenly across Width.
            var xPositionCalculator = new IndexToPixelsTransformation(Width, count);

            var points = new PointF[count];
            checked
            {
                for (var index = 0; index < count; index++)
                {
                    int GetIndexInRois()
                    {
                        var indexInRois = index;
                        // This branch is only reached when Rois holds one item; for longer lists,
                        // index never reaches Rois.Count.
                        if (index == Rois.Count)
                        {
                            indexInRois--;
                        }

                        return indexInRois;
                    }

                    var x = xPositionCalculator.GetPixelByIndex(index);
                    var roiValueInPercent = Rois[GetIndexInRois()].RoiValueInPercent;
                    var y = (float)yTransformation.GetPixelByPrice(roiValueInPercent);

                    points[index] = new PointF(x, y);
                }
            }

            return points;
        }

        private void CalculateRoiMinMax()
        {
            if (Rois == null)
            {
                return;
            }

            _roiMinMax = Rois.Select(roi => roi.RoiValueInPercent).GetMinMax();
        }

        private void CalculateYTransformation()
        {
            // Before the first layout Height is 0, so building the mapping waits until
            // OnSizeChanged.
            if (Rois == null || Height == 0)
            {
                return;
            }

            const int ChartSetupRoiChartViewModel_ChartHeightInRows = 2;
            // The range, the height in pixels and the named row count are all inputs to the
            // factory.
            _yTransformation = YTransformationFactory.Create(_roiMinMax.Min, _roiMinMax.Max, Height,
                ChartSetupRoiChartViewModel_ChartHeightInRows);
        }

        #region Overrides of View

        /// <summary>
        /// Height feeds the Y mapping, so the mapping is rebuilt on every resize before the redraw.
        /// </summary>
        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);
            CalculateYTransformation();
            Invalidate();
        }

        #endregion
    }
}
