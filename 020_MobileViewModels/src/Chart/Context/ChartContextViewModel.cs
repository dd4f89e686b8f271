/*
 * Relays chart context and chart frame period changes to bindings as property change
 * notifications. The constructor registers for zoom and date-time transformation events and
 * subscribes to period updates. Dispose removes all three.
 */
using Common.ViewModels.NotifyPropertyChanged;
using Core.Container;
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Common.Domain.ChartFrames;

namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// PerDependency export: one view-model per consumer, forwarding context changes as
    /// property notifications.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Chart", typeof (IChartContextViewModel))]
    public class ChartContextViewModel : NotificationObject, IChartContextViewModel, IZoomParametersChangedListener, IDateTimeTransformationChangedListener
    {
        public ChartContextViewModel(IChartContext chartContext, 
            IChartFramePeriodContext chartFramePeriodContext)
        {
            _chartContext = chartContext;
            _chartFramePeriodContext = chartFramePeriodContext;

            _chartContext.ZoomParametersChangedEvent.AddListener(this);
            _chartContext.DateTimeTransformationChangedEvent.AddListener(this);

            _chartFramePeriodContext.UpdatedInUIThread += OnChartFramePeriodUpdated;
        }
        
        public IZoomParameters ZoomParameters
        {
            get { return _chartContext.ZoomParameters; }
        }

        public ChartFramePeriod ChartFramePeriod
        {
            get { return _chartFramePeriodContext.ChartFramePeriod; }
        }

        /// <summary>
        /// Period updates arrive through a plain .NET event, while zoom and date-time changes come
        /// through listener registration.
        /// </summary>
        private void OnChartFramePeriodUpdated()
        {
            // The property name is a string literal. Renaming the property without updating it
            // breaks the binding refresh.
            RaisePropertyChanged("ChartFramePeriod");
        }

        public void OnDateTimeTransformationChanged()
        {
            RaisePropertyChanged("DateTimeTransformation");
        }

        public void OnZoomParametersChanged()
        {
            RaisePropertyChanged("ZoomParameters");
        }

        /// <summary>
        /// Without this call, the chart context and period context keep references to this
        /// view-model through their listener lists.
        /// </summary>
        public void Dispose()
        {
            _chartContext.ZoomParametersChangedEvent.RemoveListener(this);
            _chartContext.DateTimeTransformationChangedEvent.RemoveListener(this);

            _chartFramePeriodContext.UpdatedInUIThread -= OnChartFramePeriodUpdated;
        }

        private readonly IChartContext _chartContext;
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
    }
}
