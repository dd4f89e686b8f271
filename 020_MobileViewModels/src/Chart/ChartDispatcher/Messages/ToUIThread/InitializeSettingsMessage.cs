/*
 * UI-thread message bundling the plot type, the chart's ChartOption flags and the indicator data,
 * so one delivery can set up a chart's settings.
 */
using Mobile.Domain.Chart;

namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread
{
    public class InitializeSettingsMessage: IToUIThreadMessage
    {
        public ChartPlotType ChartPlotType { get; }
        public ChartOption Options { get; }

        public IndicatorData[] Indicators { get; }
        
        public InitializeSettingsMessage(ChartPlotType chartPlotType, ChartOption options, IndicatorData[] indicators)
        {
            ChartPlotType = chartPlotType;
            Options = options;
            Indicators = indicators;
        }
    }
}
