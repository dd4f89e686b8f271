/*
 * Builds a trend bars drawer for a given chart plot type, theme and chart frame period.
 */
using Common.Domain.ChartFrames;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.Views.TrendBars
{
    public interface ITrendBarDrawerFactory
    {
        ITrendBarsDrawer Create(ChartPlotType chartPlotType, Theme theme, ChartFramePeriod chartFramePeriod);
    }
}
