/*
 * Holds the shared UI state of the full-screen chart as thread-safe contexts: the selected sheet,
 * the selected tools panel, the plot type, the crosshair state, the chart option and a nullable
 * selected trade object.
 */
using Common.Domain;
using Mobile.Domain.Chart;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IThreadSafeChartContext
    {
        IThreadSafeContext<SelectedSheet> SelectedSheetContext { get; }
        IThreadSafeContext<SelectedToolsPanel> SelectedToolsPanelContext { get; }
        IThreadSafeContext<ChartPlotType> ChartPlotTypeContext { get; }
        IThreadSafeNullableContext<IDomainObjectWithId> SelectedTradeContext { get; }
        IThreadSafeContext<CrosshairState> CrosshairContext { get; }
        IThreadSafeContext<ChartOption> ChartOptionContext { get; }
    }
}
