/*
 * Shared single-instance factory that keeps the main and UI thread dispatchers. It hands them to
 * every chart context it creates, so callers only supply initial values.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart
{
    using Common.Domain;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Threading;
    using Domain.Chart;

    [Export(InstanceKind.Single,
        typeof(IThreadSafeChartContextFactory))]
    public sealed class ThreadSafeChartContextFactory : IThreadSafeChartContextFactory
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public ThreadSafeChartContextFactory(IMainThreadDispatcher mainThreadDispatcher,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        /// <summary>
        /// Each call returns a new context, so two screens built with this factory never share
        /// chart state.
        /// </summary>
        public IThreadSafeChartContext Create(SelectedSheet selectedSheet,
            SelectedToolsPanel selectedToolsPanel,
            IDomainObjectWithId positionOrOrder,
            ChartPlotType chartPlotType,
            ChartOption chartOption)
        {
            return new ThreadSafeChartContext(
                selectedSheet,
                selectedToolsPanel,
                positionOrOrder,
                chartPlotType,
                chartOption,
                _mainThreadDispatcher,
                _uiThreadDispatcher);
        }
    }
}
