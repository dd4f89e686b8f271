/*
 * Immutable analytic event for applying a chart tool, holding the tool name, symbol name, frame
 * period and plot type.
 */
using Common.Domain.Analytic.Events;
using Common.Domain.ChartFrames;
using Mobile.Domain.Chart;

namespace Mobile.Domain.Analytic.Events
{
    public class ToolAppliedEvent : IAnalyticEvent
    {
        /// <summary>
        /// Tool comes first here, whereas IndicatorAddedEvent takes its indicator last; both
        /// leading strings are unchecked, so positional calls must keep this order.
        /// </summary>
        public ToolAppliedEvent(string tool, string symbolName, ChartFramePeriod chartFramePeriod, ChartPlotType chartType)
        {
            Tool = tool;
            SymbolName = symbolName;
            ChartFramePeriod = chartFramePeriod;
            ChartType = chartType;
        }

        public string Tool { get; }
        public string SymbolName { get; }
        public ChartFramePeriod ChartFramePeriod { get; }
        public ChartPlotType ChartType { get; }
    }
}
