/*
 * Chooses the drawer for a chart's trend bars. It first resolves the colour configuration for the
 * theme. A tick frame whose value is T1 gets a single-tick drawer, and every other frame gets a
 * regular drawer; within each set, the plot type decides which drawer. Each call builds a new
 * drawer, and a plot type outside the five handled ones throws ArgumentOutOfRangeException.
 */
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.Colors;
using System;
using Common.Domain.ChartFrames;
using Common.Domain.TickCharts;

namespace Mobile.Views.TrendBars
{
    public class TrendBarDrawerFactory : ITrendBarDrawerFactory
    {
        private readonly IColorConfigurationProvider _colorConfigurationProvider;

        public TrendBarDrawerFactory(IColorConfigurationProvider colorConfigurationProvider)
        {
            _colorConfigurationProvider = colorConfigurationProvider;
        }

        public ITrendBarsDrawer Create(ChartPlotType chartPlotType, Theme theme, ChartFramePeriod chartFramePeriod)
        {
            var chartColorConfiguration = _colorConfigurationProvider.GetConfiguration(theme);

            // This property pattern matches only a TickFramePeriod whose Value is T1. Other tick
            // volumes and non-tick periods fall through to the regular drawers.
            if (chartFramePeriod is TickFramePeriod { Value: TickBarVolume.T1 })
            {
                return GetTickT1Drawer(chartPlotType, chartColorConfiguration);
            }

            return GetRegularDrawer(chartPlotType, chartColorConfiguration);
        }

        private ITrendBarsDrawer GetTickT1Drawer(ChartPlotType chartPlotType, ViewModels.Chart.Colors.IChartColorConfiguration chartColorConfiguration)
        {
            // In single-tick mode, candles and bars share one drawer type, unlike the regular set,
            // where each plot type has its own.
            return chartPlotType switch
            {
                ChartPlotType.CandleSticks => new TickT1CandlesAndBarsDrawer(chartColorConfiguration),
                ChartPlotType.Bars => new TickT1CandlesAndBarsDrawer(chartColorConfiguration),
                ChartPlotType.Line => new TickT1LineDrawer(chartColorConfiguration),
                ChartPlotType.Dots => new TickT1DotsDrawer(chartColorConfiguration),
                ChartPlotType.Area => new TickT1AreaDrawer(chartColorConfiguration),
                _ => throw new ArgumentOutOfRangeException(nameof(chartPlotType), chartPlotType, "Unknown trendbar drawer type")
            };
        }
        
        private static ITrendBarsDrawer GetRegularDrawer(ChartPlotType chartPlotType, ViewModels.Chart.Colors.IChartColorConfiguration chartColorConfiguration)
        {
            return chartPlotType switch
            {
                ChartPlotType.Bars => new BarsDrawer(chartColorConfiguration),
                ChartPlotType.CandleSticks => new CandlesDrawer(chartColorConfiguration),
                ChartPlotType.Line => new LineDrawer(chartColorConfiguration),
                ChartPlotType.Dots => new DotsDrawer(chartColorConfiguration),
                ChartPlotType.Area => new AreaDrawer(chartColorConfiguration),
                _ => throw new ArgumentOutOfRangeException(nameof(chartPlotType), chartPlotType, "Unknown trendbar drawer type")
            };
        }
    }
}
