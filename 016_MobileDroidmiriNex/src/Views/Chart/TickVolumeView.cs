/*
 * Draws tick volume as a histogram: one vertical line per visible record, running from the bottom
 * of the view up to a height that VolumeTransformation derives from that record's tick volume.
 * Each line's x position comes from the chart's date-time transformation calculator. IsDrawAllowed
 * gates drawing on the chart context being ready.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Common.Domain.Performance;
using JetBrains.Annotations;
using Mobile.AlgoModel.DataManager;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public class TickVolumeView : PanelSubView
    {
        private Color _stroke;

        public TickVolumeView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Opts this view into drawing while the chart is in fling mode.
        /// </summary>
        protected override bool DrawInFlingMode { get; } = true;

        protected override bool IsDrawAllowed
        {
            get
            {
                var provider = PanelViewModel?.ChartContext.DateTimeTransformation;
                var dataManager = PanelViewModel?.ChartContext.UIThreadDataManager;
                var viewPort = PanelViewModel?.ChartContext.ViewPort;

                // Drawing is allowed only when there is a date-time transformation, a data manager
                // holding at least one record, and a viewport.
                return provider != null
                       && dataManager != null
                       && dataManager.RecordCount > 0
                       && viewPort != null;
            }
        }

        public Color Stroke
        {
            get => _stroke;
            [UsedImplicitly]
            set
            {
                _stroke = value;
                // Invalidate so that a new stroke colour appears on the next draw.
                Invalidate();
            }
        }

        protected override void DrawOnCanvas(Canvas canvas)
        {
            using (SystemTrace.Measure())
            {
                if (PanelViewModel == null)
                    return;

                var converter = PanelViewModel.ChartContext.DateTimeTransformation;
                var calculator = PanelViewModel.ChartContext.DateTimeTransformationCalculator;
                var dataManager = PanelViewModel.ChartContext.UIThreadDataManager;
                var viewPort = PanelViewModel.ChartContext.ViewPort;
                var strokePaint = PaintCache.Instance.GetImmutableStrokePaint(Stroke);
                // Clamp to the last record. With MaxVisibleIndex 120 and RecordCount 100, the loop
                // stops at index 99 instead of reading past the end of TickVolume.
                var lastVisibleIndex = Math.Min(viewPort.MaxVisibleIndex, dataManager.RecordCount - 1);
                var firstVisibleIndex = viewPort.XCoordinate.Index;
                var bottom = Height;

                // Receives the visible index range and the view height, so the offsets it returns
                // are computed against this range and this Height.
                var volumeTransformation = new Mobile.ViewModels.Chart.Panels.MainPanel.VolumeTransformation(
                    dataManager.TickVolume,
                    firstVisibleIndex,
                    lastVisibleIndex,
                    bottom);

                for (var index = firstVisibleIndex; index <= lastVisibleIndex; index++)
                {
                    var left = (float) calculator.GetPixelByIndex(converter, index);
                    var volume = dataManager.TickVolume[index];
                    var top = (float) volumeTransformation.GetVerticalOffsetFromBottom(volume);

                    // Each bar runs from the volume's offset down to the view's bottom edge at the
                    // record's x position.
                    canvas.DrawLine(left, top, left, bottom, strokePaint);
                }
            }
        }
    }
}
