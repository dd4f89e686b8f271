/*
 * Holds the chart state that one screen shares: the selected sheet, tools panel and trade, the
 * plot type, the crosshair state and the chart options. Each value lives in its own thread-safe
 * context built over the same main-thread and UI-thread dispatchers. Consumers set a value through
 * a context and listen for changes on it. The selectedSheet, selectedToolsPanel and
 * positionOrOrder arguments are not read by the constructor. Those three contexts always start at
 * None, Main and null, whatever the caller passes. Only the plot type and the options come from
 * the arguments, and the crosshair starts from a default CrosshairState.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart
{
    using Common.Domain;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Threading;
    using Domain.Chart;
    using Domain.Context;

    /// <summary>
    /// PerDependency, so each chart screen holds its own values. Each value can be read and
    /// changed from both the main and UI threads through the given dispatchers.
    /// </summary>
    [Export(InstanceKind.PerDependency,
        typeof(IThreadSafeChartContext))]
    public sealed class ThreadSafeChartContext : IThreadSafeChartContext
    {
        public ThreadSafeChartContext(
            SelectedSheet selectedSheet,
            SelectedToolsPanel selectedToolsPanel,
            IDomainObjectWithId positionOrOrder,
            ChartPlotType chartPlotType,
            ChartOption chartOption,
            IMainThreadDispatcher mainThreadDispatcher,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            SelectedSheetContext = new ThreadSafeContext<SelectedSheet>(
                SelectedSheet.None,
                mainThreadDispatcher,
                uiThreadDispatcher);

            SelectedToolsPanelContext = new ThreadSafeContext<SelectedToolsPanel>(
                SelectedToolsPanel.Main,
                mainThreadDispatcher,
                uiThreadDispatcher);

            // This is a nullable context because having no selected trade is a valid state. The
            // selected-trade behavior sets it back to null when the trade ends.
            SelectedTradeContext =
                new ThreadSafeNullableContext<IDomainObjectWithId>(null,
                    mainThreadDispatcher,
                    uiThreadDispatcher);

            ChartPlotTypeContext = new ThreadSafeContext<ChartPlotType>(chartPlotType,
                mainThreadDispatcher,
                uiThreadDispatcher);

            CrosshairContext = new ThreadSafeContext<CrosshairState>(new CrosshairState(),
                mainThreadDispatcher,
                uiThreadDispatcher);

            ChartOptionContext = new ThreadSafeContext<ChartOption>(chartOption,
                mainThreadDispatcher,
                uiThreadDispatcher);
        }

        public IThreadSafeContext<SelectedSheet> SelectedSheetContext { get; }
        public IThreadSafeContext<SelectedToolsPanel> SelectedToolsPanelContext { get; }
        public IThreadSafeContext<ChartPlotType> ChartPlotTypeContext { get; }
        public IThreadSafeNullableContext<IDomainObjectWithId> SelectedTradeContext { get; }
        public IThreadSafeContext<CrosshairState> CrosshairContext { get; }
        public IThreadSafeContext<ChartOption> ChartOptionContext { get; }
    }
}
