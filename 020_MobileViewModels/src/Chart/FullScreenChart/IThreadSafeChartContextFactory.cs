/*
 * Creates a thread-safe chart context from starting values for the sheet, the tools panel, the
 * position or order, the plot type and the chart option.
 */
using Common.Domain;
using Mobile.Domain.Chart;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IThreadSafeChartContextFactory
    {
        IThreadSafeChartContext Create(SelectedSheet selectedSheet, SelectedToolsPanel selectedToolsPanel, IDomainObjectWithId positionOrOrder, ChartPlotType chartPlotType, ChartOption chartOption);
    }
}
