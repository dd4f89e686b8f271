/*
 * Draws the chart's horizontal time axis as date labels laid out left to right, each with a short
 * vertical separator tick. Layout offsets are read once from dimension resources in the
 * constructor. Colors and zoom parameters arrive through properties that invalidate the view, so
 * the next draw uses them. Each draw scans pixel positions and asks CrossPlatformXAxis for the
 * grid index at each one. It formats that index's date relative to the previously drawn label,
 * then advances by the label's measured width plus a fixed gap.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Common.Domain.Performance;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Axises;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services.Performance;
using Mobile.Views.Canvas;
using Core.Framework.Extension;
namespace Mobile.Droid.miriNex.Views.Chart.Axises
{
    public class XAxis : PanelSubView
    {
        private readonly float _distanceBetweenLabels;
        private readonly float _firstLabelOffset;
        private readonly XAxisDateLabelBuilder _labelBuilder;
        private readonly float _lineHeight;
        private readonly float _topOffset;
        /// <summary>
        /// Measured text bounds reused across draws through GetTextBounds, so repeated labels are
        /// not measured again every frame.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();

        private Color _labelForeground;
        private Color _separatorStroke;
        private IZoomParameters _zoomParameters;

        #region Constructors

        public XAxis(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var resources = ApplicationContext.Instance.Resources;
            _labelBuilder = new XAxisDateLabelBuilder();

            // Without resources all four offsets stay 0: labels start at x 0, sit on the top edge,
            // ticks have zero height and labels get no extra gap.
            if (resources != null)
            {
                _topOffset = resources.GetDimension(Resource.Dimension.chart_x_axis_descritor_top_offset);
                _firstLabelOffset = resources.GetDimension(Resource.Dimension.chart_x_axis_descritor_first_label_offset);
                _lineHeight = resources.GetDimension(Resource.Dimension.chart_x_axis_line_height);
                _distanceBetweenLabels = resources.GetDimension(Resource.Dimension.chart_x_axis_distance_between_labels);
            }
        }

        #endregion

        #region Properties

        protected override bool DrawInFlingMode => true;

        /// <summary>
        /// DrawOnCanvas dereferences ZoomParameters, so drawing waits until it is set and at least
        /// one record exists.
        /// </summary>
        protected override bool IsDrawAllowed => PanelViewModel != null &&
                                                 PanelViewModel.ChartContext.UIThreadDataManager.RecordCount > 0 &&
                                                 ZoomParameters != null;

        public IZoomParameters ZoomParameters
        {
            get => _zoomParameters;
            set
            {
                _zoomParameters = value;
                Invalidate();
            }
        }

        [UsedImplicitly]
        public Color SeparatorStroke
        {
            get => _separatorStroke;
            set
            {
                _separatorStroke = value;
                Invalidate();
            }
        }

        [UsedImplicitly]
        public Color LabelForeground
        {
            get => _labelForeground;
            set
            {
                _labelForeground = value;
                Invalidate();
            }
        }

        #endregion

        #region Overrides

        protected override void DrawOnCanvas(Canvas canvas)
        {
            using var trace = SystemTrace.Measure();

            if (PanelViewModel == null)
                return;

            var dateTimeTransformation = PanelViewModel.ChartContext.DateTimeTransformation;
            var dateTimeTransformationCalculator = PanelViewModel.ChartContext.DateTimeTransformationCalculator;
            var viewPort = PanelViewModel.ChartContext.ViewPort;
            var panelWidth = Width;
            DateTime? previousDate = null;

            var separatorPaint = PaintCache.Instance.
                                            GetImmutableStrokePaint(SeparatorStroke);
            
            var paintKey = PaintFactory.CreateForText(LabelForeground);

            var textPaint = PaintCache.Instance.GetImmutablePaint(paintKey);
                

            // Width of a fixed sample label string, measured with the current text paint and
            // passed to GetGridIndex as the label width.
            var maxTimeTextWidth = textPaint.MeasureText("99 XXX 99:99, UTC+99");
            var indexDistanceForVerticalGridLines = ZoomParameters.GetIndexDistanceForVerticalGridLines(Resources);
            // Offset computed once per draw and reused for every label instead of once per label.
            var cachedUserTimeOffset = dateTimeTransformationCalculator.UserTimeOffset();

            // pixelValue is the left edge of the next candidate label; the loop body advances it.
            for (double pixelValue = _firstLabelOffset; pixelValue <= panelWidth;)
            {
                var gridIndex =
                    CrossPlatformXAxis.GetGridIndex(dateTimeTransformationCalculator, dateTimeTransformation,
                                      pixelValue, maxTimeTextWidth,
                                      indexDistanceForVerticalGridLines);

                if (gridIndex == null)
                    break;

                if (gridIndex > viewPort.MaxVisibleIndex)
                    return;

                var date = dateTimeTransformationCalculator.GetUserDateTimeByIndex(gridIndex.Value);

                // previousDate lets the builder format each label relative to the last label
                // actually drawn, since it is only updated inside the fit check.
                var labelString = _labelBuilder.FormatDate(date, previousDate, cachedUserTimeOffset);
                var textBounds = paintKey.GetTextBounds(labelString, _textBoundsCache);

                // A label that would cross the right edge is skipped, yet pixelValue still
                // advances by its width. For example, with width 1000, position 950 and label
                // width 80, nothing is drawn and the next position passes 1000, ending the loop.
                if (pixelValue + textBounds.Width() < panelWidth)
                {
                    // The baseline is the top offset plus text height, so the top of the text sits
                    // near _topOffset.
                    var baseLineYOffset = _topOffset + textBounds.Height();

                    canvas.DrawText(labelString, (float) pixelValue, baseLineYOffset, textPaint);
                    // The tick uses the grid index's own pixel position, not pixelValue, so ticks
                    // line up with the data grid while labels start at the scanned position.
                    var x = dateTimeTransformationCalculator.GetPixelByIndex(dateTimeTransformation, gridIndex.Value);

                    // Ticks are left out during fling, but labels are still drawn there because
                    // DrawInFlingMode is true.
                    if (!IsInFlingMode)
                    {
                        canvas.DrawLine((float)x, 0, (float) x,
                                        _lineHeight,
                                        separatorPaint);    
                    }

                    previousDate = date;
                }

                pixelValue += textBounds.Width() + _distanceBetweenLabels;
            }
        }

        #endregion
    }
}
