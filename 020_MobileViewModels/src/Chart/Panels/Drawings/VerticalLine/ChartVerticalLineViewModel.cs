/*
 * View model for a vertical-line drawing that keeps the line's DateTime in a mobile thread-safe
 * field, seeded from the domain line. Writes through the property go back to the line via
 * OnDateTimeChanged. The line's Updated event refreshes both DateTime and the inherited
 * LineParameters. Dispose detaches from the line and disposes the field before the base class
 * cleans up.
 */
using System;
using Core.Framework.Extension.Exceptions;
using Mobile.Domain.Drawings.VerticalLine;
using Mobile.Domain.Extensions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Chart.Panels.Drawings.VerticalLine
{
    public class ChartVerticalLineViewModel : ChartDrawingViewModel, IChartVerticalLineViewModel
    {
        private readonly IMobileThreadSafeField<DateTime?> _dateTime;
        private readonly IVerticalLine _verticalLine;

        public ChartVerticalLineViewModel(
            IVerticalLine verticalLine,
            IChartContext chartContext,
            ISelectedDrawingMainThreadService selectedDrawingMainThreadService,
            IOldLineParametersFactory lineParametersFactory)
            : base(verticalLine, chartContext, selectedDrawingMainThreadService, lineParametersFactory)
        {
            ChartContext = chartContext;
            _verticalLine = verticalLine;
            _verticalLine.Updated += OnVerticalLineUpdated;

            _dateTime = MobileThreadSafeFields.CreateMutable(this, _verticalLine.DateTime, OnDateTimeChanged);
        }

        public IChartContext ChartContext { get; }

        public DateTime? DateTime
        {
            get => _dateTime.Get();
            set => _dateTime.Set(value);
        }

        private void OnVerticalLineUpdated()
        {
            DateTime = _verticalLine.DateTime;
            // LineParameters is recomputed from the whole line on each update, not only when
            // DateTime changes.
            LineParameters = _verticalLine.ToLineParameters();
        }
        
        /// <summary>
        /// Receives the field's latest value and stores it on the domain line.
        /// </summary>
        private void OnDateTimeChanged(DateTime? latestValue)
        {
            _verticalLine.DateTime = latestValue;
        }

        public override void Dispose()
        {
            _verticalLine.Updated -= OnVerticalLineUpdated;
            _dateTime.Dispose();

            base.Dispose();
        }
    }
}
