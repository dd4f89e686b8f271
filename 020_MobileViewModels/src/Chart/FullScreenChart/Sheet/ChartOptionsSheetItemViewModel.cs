/*
 * One toggle in the chart options sheet, bound to a single ChartOption flag in the chart context.
 * Changes in the context reach IsSelected through the ChangedInMainThread subscription. Changes to
 * IsSelected go back through OnChanged, which sets or clears the flag. Dispose removes the
 * subscription.
 */
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public sealed class ChartOptionsSheetItemViewModel : Mobile.ViewModels.Base.ViewModel, IChartOptionSheetItemViewModel
    {
        public Colors.IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
        /// <summary>
        /// Display text comes from the ChartOption extension method, not from stored state.
        /// </summary>
        public string Name => _chartOption.ToDisplayName();

        public bool IsSelected
        {
            get => _isSelectedField.Get();
            set => _isSelectedField.Set(value);
        }

        private readonly ChartOption _chartOption;
        private readonly IThreadSafeChartContext _threadSafeChartContext;
        private readonly IMobileThreadSafeField<bool> _isSelectedField;

        public ChartOptionsSheetItemViewModel(ChartOption chartOption, IThreadSafeChartContext threadSafeChartContext,
            Colors.IMainThreadChartColorsViewModel mainThreadChartColorsViewModel)
        {
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            _chartOption = chartOption;
            _threadSafeChartContext = threadSafeChartContext;
            _threadSafeChartContext.ChartOptionContext.ChangedInMainThread += OnOptionsUpdated;
            // Starts from whether the context already has this flag, and registers OnChanged as
            // the field's callback.
            _isSelectedField = MobileThreadSafeFields.CreateMutable(
                this, _threadSafeChartContext.ChartOptionContext.MainThreadValue.HasFlag(_chartOption), OnChanged);
        }

        private void OnOptionsUpdated()
        {
            bool isSelected = _threadSafeChartContext.ChartOptionContext.MainThreadValue.HasFlag(_chartOption);
            // The field is set only when the flag state differs from the current IsSelected.
            if (isSelected == IsSelected)
            {
                return;
            }

            _isSelectedField.Set(isSelected);
        }

        private void OnChanged(bool latestValue)
        {
            var currentValue = _threadSafeChartContext.ChartOptionContext.MainThreadValue;
            // With current A|B and option B, false yields A; with current A, true yields A|B.
            var newValue = latestValue ? currentValue | _chartOption : currentValue & ~_chartOption;
            _threadSafeChartContext.ChartOptionContext.SetValue(newValue);
        }

        public void Dispose()
        {
            // Unsubscribes first so a context change cannot reach a disposed field.
            _threadSafeChartContext.ChartOptionContext.ChangedInMainThread -= OnOptionsUpdated;
            _isSelectedField.Dispose();
        }
    }
}
