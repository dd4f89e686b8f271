/*
 * Holds chart settings for saving: the plot type, a set of ChartOption flags and a list of
 * indicator setting mementos.
 */
using System.Collections.Generic;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.ViewModels.Persistence
{
    public class ChartSettingsServiceMemento
    {
        public ChartSettingsServiceMemento()
        {
            Indicators = new List<IndicatorSettingsMemento>();

            // The default combines nine ChartOption flags with bitwise OR; any flag not listed
            // here starts cleared.
            Options = ChartOption.Ask | ChartOption.Bid | ChartOption.Grid | ChartOption.PeriodSeparators |
                      ChartOption.TickVolume | ChartOption.Targets | ChartOption.Positions | ChartOption.Orders |
                      ChartOption.IndicatorTitles;
        }

        /// <summary>
        /// The constructor does not set this, so it starts at the enum's default value.
        /// </summary>
        public ChartPlotType ChartPlotType { get; set; }
        public ChartOption Options { get; set; }

        public List<IndicatorSettingsMemento> Indicators { get; set; }
    }
}
