/*
 * Draws a full-height vertical separator at each period boundary inside the visible time range.
 * The start and end dates come from the date-time transformation calculator.
 * PeriodSeparatorCalculationService receives them with the open times of the loaded bars,
 * ChartFramePeriod and the user time offset, and returns separator times. Each time is mapped to
 * an x pixel and a line is drawn there. Drawing is allowed only when a date-time transformation
 * and a UI-thread data manager exist and the data manager holds at least one record. Setting
 * ChartFramePeriod or Stroke invalidates the view so the separators are redrawn.
 */
using Common.Domain.ChartFrames;
using Common.Domain.TrendBars;
using Common.ViewModels.Chart;
using Mobile.AlgoModel.DataManager;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Services.Performance;
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Util;

namespace Mobile.Droid.miriNex.Views.Chart.Grid
{
    public class PeriodSeparators : PanelSubView
    {
        private ChartFramePeriod _chartFramePeriod;
        private Color _stroke;

        public PeriodSeparators(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// A get-only auto property with no initializer, so it stays false.
        /// </summary>
        protected override bool DrawInFlingMode { get; }

        public ChartFramePeriod ChartFramePeriod
        {
            get { return _chartFramePeriod; }
            set
            {
                _chartFramePeriod = value;
                Invalidate();
            }
        }

        public Color Stroke
        {
            get { return _stroke; }
            [UsedImplicitly]
            set
            {
                _stroke = value;
                Invalidate();
            }
        }

        protected override bool IsDrawAllowed
        {
            get
            {
                var dateTimeTransformation = PanelViewModel?.ChartContext.DateTimeTransformation;
                var uiThreadDataManager = PanelViewModel?.ChartContext.UIThreadDataManager;
                // A record count of 0 blocks drawing, so the separator calculation never gets an
                // empty open-time sequence.
                return dateTimeTransformation != null && uiThreadDataManager != null && uiThreadDataManager.RecordCount > 0;
            }
        }

        protected override void DrawOnCanvas(Canvas canvas)
        {
            using (SystemTrace.Measure())
            {
                if (PanelViewModel == null) return;

                var dateTimeTransformation = PanelViewModel.ChartContext.DateTimeTransformation;
                var uiThreadDataManager = PanelViewModel.ChartContext.UIThreadDataManager;
                var separatorPaint = PaintCache.Instance.GetImmutableStrokePaint(Stroke, 1f);
                var dateTimeTransformationCalculator = PanelViewModel.ChartContext.DateTimeTransformationCalculator;
                var startTime = dateTimeTransformationCalculator.StartDate(dateTimeTransformation);
                var endTime = dateTimeTransformationCalculator.EndDate(dateTimeTransformation);

                // Open times are passed as plain DateTime values taken from each entry's DateTime.
                // The user time offset is passed along with them.
                var separators = PeriodSeparatorCalculationService.GetPeriodSeparatorTimes(startTime, endTime, uiThreadDataManager.OpenTime.Select(x => x.DateTime),
                    ChartFramePeriod, dateTimeTransformationCalculator.UserTimeOffset());
            
                var transformation = dateTimeTransformationCalculator;
                // Local function used as the Select projection. RoundedTo.Left asks the calculator
                // for the left-rounded pixel of each separator time.
                double TransformedDate(DateTime time)
                {
                    return transformation.GetPixelByDateTime(dateTimeTransformation, time, RoundedTo.Left);
                }

                foreach (var separator in separators.Select(TransformedDate))
                {
                    // checked makes an out-of-range pixel throw OverflowException instead of
                    // wrapping. The cast drops the fraction toward zero, so 12.7 becomes column
                    // 12.
                    var separatorX = checked((int) separator);
                    // Each separator spans from y 0 to the view's full Height.
                    canvas.DrawLine(separatorX, 0, separatorX, Height, separatorPaint);
                }
            }
        }
    }
}
