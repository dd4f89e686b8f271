/*
 * Immutable analytic event for a chart plot type switch: the symbol name, ChartFramePeriod and
 * both the new and previous ChartPlotType are taken in the constructor and exposed read-only.
 */
using Common.Domain.Analytic.Events;
using Common.Domain.ChartFrames;
using Mobile.Domain.Chart;

namespace Mobile.Domain.Analytic.Events
{
    public class ChartTypeChangedEvent : IAnalyticEvent
    {
        /// <summary>
        /// Arguments are stored unchecked, so a null symbolName or equal chartType and
        /// previousChartType pass through unchanged.
        /// </summary>
        public ChartTypeChangedEvent(string symbolName, ChartFramePeriod chartFramePeriod, ChartPlotType chartType,
            ChartPlotType previousChartType)
        {
            SymbolName = symbolName;
            ChartFramePeriod = chartFramePeriod;
            ChartType = chartType;
            PreviousChartType = previousChartType;
        }

        public ChartPlotType PreviousChartType { get; }
        public string SymbolName { get; }
        public ChartFramePeriod ChartFramePeriod { get; }
        public ChartPlotType ChartType { get; }
    }
}
