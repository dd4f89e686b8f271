/*
 * Custom view that draws the date labels of the ROI chart's horizontal axis and shares a
 * date-to-pixel transformation with the chart. Setting MinMax or a size change recomputes how many
 * labels fit, rebuilds the RoiDateTimeTransformation over the current width, and invalidates.
 * OnDraw lays out labels from left to right and reads each date from the transformation. It then
 * records the label centers in LabelPositions and raises LabelPositionsChanged. SetCanvasContext
 * hands the current transformation to a canvas context, and every later transformation is pushed
 * there as well.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Chart.Axises;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services.Performance;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart.Axises
{
    [Register("mirinex.RoiChartXAxis")]
    public class RoiChartXAxis : ViewWithLogs
    {
        /// <summary>
        /// Sample text that is measured to size the widest expected label; it is never drawn.
        /// </summary>
        private const string LongestLabelText = "12 MMM 2018";
        
        [NotNull]
        private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();

        private readonly float _minimumDistanceBetweenLabels;
        private readonly float _topOffset;
        [CanBeNull]
        private ICanvasContext _canvasContext;
        [CanBeNull]
        private IRoiDateTimeTransformation _dateTimeTransformation;

        /// <summary>
        /// Starts as the sample-width estimate from UpdateVisibleLabelCount and is replaced in
        /// OnDraw once the first real label has been measured.
        /// </summary>
        private float _distanceBetweenLabelsInPixels;
        
        [NotNull]
        public float[] LabelPositions { get; private set; } = new float[0];

        /// <summary>
        ///  Android view constructor.
        /// </summary>
        public RoiChartXAxis(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            var resources = ApplicationContext.Instance.Resources;

            _topOffset = resources.GetDimension(Resource.Dimension.LatestCopyDealsMarginTop);
            _minimumDistanceBetweenLabels = resources.GetDimension(Resource.Dimension.MinimumVerticalMarginBetweenXAxisLabels);
        }

        private MinMax<DateTime> _minMax;

        private int _visibleLabelCount;

        public MinMax<DateTime> MinMax
        {
            get => _minMax;

            [UsedImplicitly]
            set
            {
                _minMax = value;
                UpdateInternalProperties();
            }
        }

        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);
            UpdateInternalProperties();
        }

        public event Action LabelPositionsChanged;

        /// <summary>
        /// Both steps return early while MinMax is invalid or Width is 0. In that case the count is
        /// reset to 0, but the previous transformation is kept.
        /// </summary>
        private void UpdateInternalProperties()
        {
            UpdateVisibleLabelCount();
            RecreateDateTimeTransformation();
            Invalidate();
        }

        private void RecreateDateTimeTransformation()
        {
            if (!IsMinMaxValid() || Width == 0)
            {
                return;
            }
            
            var dateTimeTransformation = new RoiDateTimeTransformation(MinMax.Min, MinMax.Max, Width);
            SetDateTimeTransformation(dateTimeTransformation);
        }

        /// <summary>
        /// A range is unusable when Min equals DateTime.MaxValue or default(DateTime), or when Max
        /// and Min are the same instant.
        /// </summary>
        private bool IsMinMaxValid()
        {
            if (MinMax.Min == DateTime.MaxValue)
            {
                return false;
            }

            if (MinMax.Min == default)
            {
                return false;
            }

            var timeSpan = MinMax.Max - MinMax.Min;
            if (timeSpan.Ticks == 0)
            {
                return false;
            }
            
            return true;
        }

        private void UpdateVisibleLabelCount()
        {
            _visibleLabelCount = 0;
            if (!IsMinMaxValid() || Width == 0)
            {
                return;
            }

            var maxLabelWidch = GetMaxLabelWidth();
            // E.g. Width 1000, sample width 100 px and minimum gap 20 give 8 labels with gaps of
            // (1000 - 800) / 7 ≈ 28.6 px.
            _visibleLabelCount = LabelDistanceCalculator.CalculateVisibleLabelCount(maxLabelWidch, Width, _minimumDistanceBetweenLabels);
            _distanceBetweenLabelsInPixels = LabelDistanceCalculator.CalculateMarginBetweenLabels(Width, maxLabelWidch, _visibleLabelCount);
        }
        
        private float GetMaxLabelWidth()
        {
            // Width comes from Paint.MeasureText here, while OnDraw steps by the width of the
            // measured text bounds.
            return GetTextPaint().Item2.MeasureText(LongestLabelText);
        }

        private static (PaintKey, Paint) GetTextPaint()
        {
            var key = PaintFactory.CreateForText(Resource.Color.dealText.ColorFromResourceId());
            return (key, PaintCache.Instance.GetImmutablePaint(key));
        }

        protected sealed override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // Nothing is drawn, and LabelPositions stays as it was, until a transformation exists.
            if (_dateTimeTransformation == null)
            {
                return;
            }

            var labelPositions = new float[_visibleLabelCount];

            // there are no labels
            if (_visibleLabelCount == 0)
            {
                // Listeners are still notified, with an empty array.
                RaiseLabelPositionsChanged(labelPositions);
                return;
            }

            using (SystemTrace.Measure())
            {
                // x is the left edge of the current label.
                var x = 0.0f;

                var (key, textPaint) = GetTextPaint();
                var halfMaxLabelWidth = textPaint.MeasureText(LongestLabelText) / 2;
                for (var i = 0; i < _visibleLabelCount; i++)
                {
                    var centerX = x + halfMaxLabelWidth;
                    // The date is read at the middle of a sample-width slot starting at x, not at
                    // the center of the label actually drawn.
                    var text = XAxisDateLabelBuilder.FormatDate(_dateTimeTransformation.GetUserDateTimeByPixel(centerX));
                    var textBounds = key.GetTextBounds(text, _textBoundsCache);
                    // The baseline sits below the top offset by the label's own text height.
                    var y = _topOffset + textBounds.Height();
                    canvas.DrawText(text, x, y, textPaint);
                    
                    var labelWidth = textBounds.Width();
                    labelPositions[i] = x + labelWidth / 2f;

                    // recalculate position based on actual text width
                    if (i == 0)
                    {
                        // Once the first label's real width is known, the gap is recomputed from
                        // that width over Width less 2.0 run through ToPixels. E.g. Width 1000, a
                        // 90 px label, 8 labels and 4 px taken off give (996 - 720) / 7 ≈ 39.4.
                        _distanceBetweenLabelsInPixels = LabelDistanceCalculator.CalculateMarginBetweenLabels(Width - 2.0.ToPixels().ToInt(), labelWidth, _visibleLabelCount);
                    }
                    
                    x += labelWidth + _distanceBetweenLabelsInPixels;
                }
            }

            RaiseLabelPositionsChanged(labelPositions);
        }

        private void RaiseLabelPositionsChanged([NotNull] float[] labelPositions)
        {
            // Stored before raising, so handlers read the new positions.
            LabelPositions = labelPositions;
            LabelPositionsChanged.Raise();
        }

        public void SetCanvasContext(ICanvasContext canvasContext)
        {
            _canvasContext = canvasContext;
            // Pushes the current transformation, possibly null, into the new context right away.
            SetDateTimeTransformation(_dateTimeTransformation);
        }

        private void SetDateTimeTransformation(IRoiDateTimeTransformation dateTimeTransformation)
        {
            _dateTimeTransformation = dateTimeTransformation;
            if (_canvasContext != null)
            {
                _canvasContext.DateTimeTransformation = dateTimeTransformation;
            }
        }
    }
}
