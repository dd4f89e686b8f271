/*
 * Keeps the persisted chart settings and one chart context in sync in both directions, for the
 * plot type and the chart options. A change raised by the settings service is pushed into the
 * context with SetValue. A change seen on the context's main-thread value is written back to the
 * settings service. The constructor subscribes to all four events, and Dispose removes the same
 * four. Until Dispose is called, the service's events keep this behavior and its context
 * referenced.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart
{
    using Core.Container.Attributes;
    using Settings;

    [Export(InstanceKind.PerDependency,
        typeof(IThreadSafeChartContextPersistenceBehavior))]
    public class ThreadSafeChartContextPersistenceBehavior : IThreadSafeChartContextPersistenceBehavior
    {
        private readonly IChartSettingsPersistenceService _chartSettingsPersistenceService;
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        public ThreadSafeChartContextPersistenceBehavior(IChartSettingsPersistenceService chartSettingsPersistenceService,
            IThreadSafeChartContext threadSafeChartContext)
        {
            _chartSettingsPersistenceService = chartSettingsPersistenceService;
            _threadSafeChartContext = threadSafeChartContext;

            _chartSettingsPersistenceService.OptionsUpdated += OnOptionsUpdated;
            _chartSettingsPersistenceService.ChartPlotTypeUpdated += OnChartPlotTypeUpdated;

            _threadSafeChartContext.ChartOptionContext.ChangedInMainThread += OnChartOptionContextChanged;
            _threadSafeChartContext.ChartPlotTypeContext.ChangedInMainThread += OnChartPlotTypeContextChanged;
        }

        private void OnChartPlotTypeContextChanged()
        {
            // This handler is attached to ChangedInMainThread, so reading MainThreadValue gives
            // the value that was just changed.
            _chartSettingsPersistenceService.ChartPlotType = _threadSafeChartContext.ChartPlotTypeContext.MainThreadValue;
        }

        private void OnChartOptionContextChanged()
        {
            _chartSettingsPersistenceService.Options = _threadSafeChartContext.ChartOptionContext.MainThreadValue;
        }

        private void OnChartPlotTypeUpdated()
        {
            // The persisted value goes in through SetValue, which leaves updating the
            // thread-specific values to the context.
            _threadSafeChartContext.ChartPlotTypeContext.SetValue(_chartSettingsPersistenceService.ChartPlotType);
        }

        private void OnOptionsUpdated()
        {
            _threadSafeChartContext.ChartOptionContext.SetValue(_chartSettingsPersistenceService.Options);
        }

        public void Dispose()
        {
            _chartSettingsPersistenceService.OptionsUpdated -= OnOptionsUpdated;
            _chartSettingsPersistenceService.ChartPlotTypeUpdated -= OnChartPlotTypeUpdated;

            _threadSafeChartContext.ChartOptionContext.ChangedInMainThread -= OnChartOptionContextChanged;
            _threadSafeChartContext.ChartPlotTypeContext.ChangedInMainThread -= OnChartPlotTypeContextChanged;
        }
    }
}
