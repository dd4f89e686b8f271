/*
 * Mutable holder of one chart's viewport fields, with two events. Changed carries flags naming the
 * fields that changed, and SizeChanged reports a size update. The controller writes the fields,
 * and listeners read them when an event fires. Each raise is wrapped in a trace measurement.
 */
using System;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.ViewModels.Chart.Context.ViewPort
{
    public class ViewPort : IViewPort
    {
        /// <summary>
        /// Starts at index 0, so before the first update the viewport points at the first record.
        /// </summary>
        public ChartXCoordinate XCoordinate { get; set; } = new ChartXCoordinate(0, 0);
        public int VisibleRecordCount { get; set; }
        public int MaxVisibleIndex { get; set; }
        public int RecordCount { get; set; }
        public int DefaultStartIndex { get; set; }
        public bool AtTheRightestPosition { get; set; }

        public event Action<ViewPortFields> Changed;
        public event Action SizeChanged;

        public void RaiseChanged(ViewPortFields changedFields)
        {
            using (SystemTrace.Measure())
            {
                Changed.Raise(changedFields);
            }
        }

        public void RaiseSizeChanged()
        {
            using (SystemTrace.Measure())
            {
                SizeChanged.Raise();
            }
        }
    }
}
