/*
 * Custom view that draws the value labels of the ROI chart's vertical axis, formatted with
 * FormatText, and shares a Y transformation with the chart. Setting MinMax or a size change
 * rebuilds the transformation and recomputes the label count and spacing, then invalidates. The
 * transformation is set to null when the range or height is unusable. OnDraw steps labels from top
 * to bottom, reads each value from the transformation and right-aligns the texts. It stores their
 * vertical centers in LabelPositions before raising LabelPositionsChanged. SetCanvasContext passes
 * the current transformation on, and later ones follow automatically.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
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
using Mobile.ViewModels.Services.Performance;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart.Axises
{
    [Register("mirinex.RoiChartYAxis")]
    public class RoiChartYAxis : ViewWithLogs
    {
        /// <summary>
        /// Sample text whose bounds height sizes every label slot; it is never drawn.
        /// </summary>
        private const string LongestLabelText = "10000.00%";

        [NotNull]
        private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();

        private readonly float _minimumDistanceBetweenLabels;

        [CanBeNull]
        private ICanvasContext _canvasContext;

        private float _distanceBetweenLabelsInPixels;

        [NotNull]
        private string _formatText = "{0}";
        
        private MinMax _minMax;
        
        //Labels' positions on the  RoiChartYAxis ordered by price, from top to bottom.
        [NotNull]
        public float[] LabelPositions { get; private set; } = new float[0];
     
        private int _visibleLabelCount;
  
        [CanBeNull]
        private IYTransformation _yTransformation;

        /// <summary>
        ///  Android view constructor.
        /// </summary>
        public RoiChartYAxis(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            var resources = ApplicationContext.Instance.Resources;
            _minimumDistanceBetweenLabels = resources.GetDimension(Resource.Dimension.MinimumVerticalMarginBetweenYAxisLabels);
        }
        
        [NotNull]
        public string FormatText
        {
            get => _formatText;
            
            [UsedImplicitly]
            set
            {
                _formatText = value;
                // Only redraws, since the label count and spacing depend on the sample text, not
                // on the format.
                Invalidate();
            }
        }

        public MinMax MinMax
        {
            get => _minMax;

            [UsedImplicitly]
            set
            {
                _minMax = value;
                UpdateInternalProperties();
            }
        }

        public event Action LabelPositionsChanged;

        /// <summary>
        /// Mirrors every transformation, null included, into the canvas context when one is set.
        /// </summary>
        private void SetYTransformation(IYTransformation yTransformation)
        {
            _yTransformation = yTransformation;
            if (_canvasContext != null)
            {
                _canvasContext.YTransformation = _yTransformation;
            }
        }

        private void UpdateInternalProperties()
        {
            // Unlike the X axis, an unusable range stores null here, so OnDraw stops drawing
            // labels.
            var ytransformation = TryCreateYTransformation(MinMax);
            SetYTransformation(ytransformation);

            UpdateVisibleLabelCount(MinMax);
            
            Invalidate();
        }

        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);

            UpdateInternalProperties();
        }

        [CanBeNull]
        private IYTransformation TryCreateYTransformation(MinMax minMax)
        {
            // Height 0, a zero Delta, or Min equal to double.MaxValue yields no transformation.
            if (Height == 0 || minMax.Delta == 0 || minMax.Min == double.MaxValue)
            {
                return null;
            }

            var maxLabelHeight = GetMaxLabelHeight();
            // offset is half of the label height in order to prevent top label escape from the container and drawing on the next view
            var verticalOffset = maxLabelHeight * 0.5;

            // Maps Min..Max onto Height minus one label height, then shifts by half a label; e.g.
            // Height 500 and label height 20 give a 480 px range offset by 10.
            var baseTransformation = (IYTransformation)YTransformationFactory.Create(minMax.Min, minMax.Max, Height - maxLabelHeight, 0);
            return new YTransformationWithOffset(baseTransformation, verticalOffset);
        }

        private void UpdateVisibleLabelCount(MinMax minMax)
        {
            _visibleLabelCount = 0;
            if (minMax.Min == double.MaxValue ||
                minMax.Delta == 0 ||
                Height == 0)
            {
                return;
            }

            var maxLabelHeight = GetMaxLabelHeight();
            // note: two text labels (min and max price) are always visible
            var possibleVisibleLabelCount = LabelDistanceCalculator.CalculateVisibleLabelCount(maxLabelHeight, Height, _minimumDistanceBetweenLabels);
            // E.g. Height 500, label height 20 and minimum gap 30 give 530 / 50 = 10 possible
            // labels. With Delta 100, 10 divides it, so 11 labels are used, spaced (500 - 220) /
            // 10 = 28 px.
            _visibleLabelCount = LabelDistanceCalculator.FindBetterVisibleLabelCount(minMax.Delta, possibleVisibleLabelCount);
            // The gap spreads the chosen count over the full height, so it can fall below
            // _minimumDistanceBetweenLabels, as with 28 < 30 above.
            _distanceBetweenLabelsInPixels = LabelDistanceCalculator.CalculateMarginBetweenLabels(Height, maxLabelHeight, _visibleLabelCount);
        }
        
        private int GetMaxLabelHeight()
        {
            // The height comes from the text bounds of the sample, looked up through this view's
            // cache.
            var textBounds = GetTextPaint().Item1.GetTextBounds(LongestLabelText, _textBoundsCache);
            return textBounds.Height();
        }

        private static (PaintKey, Paint) GetTextPaint()
        {
            var key = PaintFactory.CreateForText(Resource.Color.dealText.ColorFromResourceId());
            return (key, PaintCache.Instance.GetImmutablePaint(key));
        }

        protected sealed override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // _yTransformation is null for the first layout creation
            // can be null if (min == max) or (Height == 0) 
            if (_yTransformation == null)
            {
                return;
            }

            var labelPositions = new float[_visibleLabelCount];

            // there are no labels
            if (_visibleLabelCount == 0)
            {
                RaiseLabelPositionsChanged(labelPositions);
                return;
            }

            using (SystemTrace.Measure())
            {
                // Local copy of the transformation, used for the whole loop.
                var yTransformation = _yTransformation;
                var labelInfos = new LabelInfo[_visibleLabelCount];
                var maxLabelHeight = GetMaxLabelHeight();
                var halfMaxLabelHeight = maxLabelHeight / 2f;
                // labels always start from the top of the view and don't take into account the scale
                var y = halfMaxLabelHeight;

                var (key, textPaint) = GetTextPaint();
                for (var i = 0; i < _visibleLabelCount; i++)
                {
                    // y is a label's vertical center: its value is read there and its baseline is
                    // placed half a label lower.
                    var labelInfo = CreateLabelInfo(yTransformation, y, key, halfMaxLabelHeight);
                    labelInfos[i] = labelInfo;
                    labelPositions[i] = y;

                    // E.g. label height 20 and gap 28 put the centers at 10, 58, 106 and so on.
                    y += maxLabelHeight + _distanceBetweenLabelsInPixels;
                }
                
                DrawLabels(canvas, labelInfos, textPaint);
            }

            RaiseLabelPositionsChanged(labelPositions);
        }

        private static void DrawLabels([NotNull] Canvas canvas, [NotNull] IReadOnlyCollection<LabelInfo> labels, [NotNull] Paint textPaint)
        {
            // Each text starts at maxWidth minus its own width, so the right edges line up at the
            // widest label's width; an empty list gives 0.
            var maxWidth = labels.Count > 0 ? labels.Max(info => info.TextWidth) : 0;
            foreach (var textInfo in labels)
            {
                canvas.DrawText(textInfo.Text, maxWidth - textInfo.TextWidth, textInfo.PositionY, textPaint);
            }
        }

        [NotNull]
        private LabelInfo CreateLabelInfo([NotNull] IYTransformation yTransformation, float y, PaintKey paintKey, float halfMaxLabelHeight)
        {
            var price = yTransformation.GetPriceByPixel(y);
            // Invariant culture keeps '.' as the decimal separator. A FormatText referring to an
            // index other than 0 makes string.Format throw FormatException.
            var priceText = string.Format(CultureInfo.InvariantCulture, FormatText, price);
            var textWidth = paintKey.GetTextBounds(priceText, _textBoundsCache).Width();
            // PositionY is the baseline, half the sample height below the center y.
            return new LabelInfo(priceText, textWidth, y + halfMaxLabelHeight);
        }

        private void RaiseLabelPositionsChanged(float[] labelPositions)
        {
            // Stored before raising, so handlers read the new positions.
            LabelPositions = labelPositions;
            LabelPositionsChanged.Raise();
        }

        public void SetCanvasContext([NotNull] ICanvasContext canvasContext)
        {
            _canvasContext = canvasContext;
            // Pushes the current transformation, possibly null, into the new context right away.
            SetYTransformation(_yTransformation);
        }
    }
}
