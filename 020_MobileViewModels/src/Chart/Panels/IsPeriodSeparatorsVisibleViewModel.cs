/*
 * Keeps a bindable flag that is true only when the chart options include PeriodSeparators and the
 * current frame period is a TimeFramePeriod. The flag is computed once in the constructor and
 * again whenever the frame period or the chart options change on the UI thread. Dispose removes
 * both handlers.
 */
using Common.Domain.ChartFrames;
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(Mobile.ViewModels.Chart.Panels.IIsPeriodSeparatorsVisibleViewModel))]
    public class IsPeriodSeparatorsVisibleViewModel : ViewModel, IIsPeriodSeparatorsVisibleViewModel
    {
        private readonly IChartContext _chartContext;
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private bool _value;

        public IsPeriodSeparatorsVisibleViewModel(IChartFramePeriodContext chartFramePeriodContext, IChartContext chartContext)
        {
            _chartFramePeriodContext = chartFramePeriodContext;
            _chartContext = chartContext;
            _chartFramePeriodContext.UpdatedInUIThread += UpdateValue;
            _chartContext.ThreadSafeChartContext.ChartOptionContext.ChangedInUiThread += UpdateValue;
            UpdateValue();
        }

        public bool Value
        {
            get => _value;
            set
            {
                // Raises PropertyChanged on every assignment, even when the value is unchanged, so
                // each period or option update notifies bindings.
                _value = value;
                RaisePropertyChanged(nameof(Value));
            }
        }

        private void UpdateValue()
        {
            // For example, the separators option set with a non-time-frame period gives false.
            Value = _chartContext.ThreadSafeChartContext.ChartOptionContext.UiThreadValue.HasFlag(ChartOption.PeriodSeparators)
                    && _chartFramePeriodContext.ChartFramePeriod is TimeFramePeriod;
        }

        public void Dispose()
        {
            _chartFramePeriodContext.UpdatedInUIThread -= UpdateValue;
            _chartContext.ThreadSafeChartContext.ChartOptionContext.ChangedInUiThread -= UpdateValue;
        }
    }
}
