/*
 * Exposes the chart's current plot type to a panel's view and raises PropertyChanged for PlotType
 * whenever the thread-safe chart context reports a change on the UI thread. The value is read live
 * on each access, and Dispose removes the handler.
 */
using System.ComponentModel;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.FullScreenChart;

namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>
    /// Registered per dependency, so each panel gets its own instance and its own subscription.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Chart", typeof(IPlotTypeViewModel))]
    public class PlotTypeViewModel : IPlotTypeViewModel
    {
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        public PlotTypeViewModel(IThreadSafeChartContext threadSafeChartContext)
        {
            _threadSafeChartContext = threadSafeChartContext;
            _threadSafeChartContext.ChartPlotTypeContext.ChangedInUiThread += OnPlotTypeChanged;
        }

        public ChartPlotType PlotType => _threadSafeChartContext.ChartPlotTypeContext.UiThreadValue;

        public event PropertyChangedEventHandler? PropertyChanged;

        private void OnPlotTypeChanged()
        {
            PropertyChanged.Raise(this, nameof(PlotType));
        }

        public void Dispose()
        {
            _threadSafeChartContext.ChartPlotTypeContext.ChangedInUiThread -= OnPlotTypeChanged;
        }
    }
}
