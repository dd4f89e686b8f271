/*
 * Immutable analytic event for adding a chart indicator, holding the symbol name, frame period,
 * plot type and indicator name set once in the constructor.
 */
using Common.Domain.Analytic.Events;
using Common.Domain.ChartFrames;
using Mobile.Domain.Chart;

namespace Mobile.Domain.Analytic.Events
{
    public class IndicatorAddedEvent : IAnalyticEvent
    {
        /// <summary>
        /// Indicator is a plain string, unlike the enum-typed chart fields, so any text is
        /// accepted.
        /// </summary>
        public IndicatorAddedEvent(string symbolName, ChartFramePeriod chartFramePeriod, ChartPlotType chartType, string indicator)
        {
            SymbolName = symbolName;
            ChartFramePeriod = chartFramePeriod;
            ChartType = chartType;
            Indicator = indicator;
        }

        public string SymbolName { get; }
        public string Indicator { get; }
        public ChartFramePeriod ChartFramePeriod { get; }
        public ChartPlotType ChartType { get; }
    }
}
