/*
 * Backs the sheet that switches the chart's plot type among bars, candlesticks, line, dots and
 * area. Each of the five commands writes the chosen type into the shared chart context, logs an
 * analytics event when the type actually changes, and closes the sheet. The type the sheet shows
 * as selected is a calculated field that reads the context's main-thread value. That field is
 * refreshed whenever the value changes, whether the change comes from this sheet or from
 * elsewhere.
 */
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.ChartFrames;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// PerDependency, so each plot type sheet subscribes to the shared chart context on its own
    /// and must unsubscribe in Dispose.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IChartPlotTypeSheetViewModel))]
    public sealed class ChartPlotTypeSheetViewModel : ViewModel, IChartPlotTypeSheetViewModel
    {
        private readonly IAnalyticService _analyticService;
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        /// <summary>
        /// Backs SelectedChartPlotType. It is seeded with the current value so the sheet shows the
        /// right type before any change event arrives.
        /// </summary>
        private readonly ICalculatedField<ChartPlotType> _chartPlotTypeField;
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        /// <summary>
        /// Null until Initialize runs, so an analytics event raised before then carries no symbol
        /// name.
        /// </summary>
        private string _symbolName;

        public ChartPlotTypeSheetViewModel(IThreadSafeChartContext threadSafeChartContext,
                                           IFactory<ChartSize, IThreadSafeChartContext, IMainThreadChartColorsViewModel> mainThreadChartColorsViewModelFactory,
                                           IMobileRelayCommandFactory mobileRelayCommandFactory,
                                           IChartFramePeriodContext chartFramePeriodContext,
                                           IAnalyticService analyticService)
        {
            _threadSafeChartContext = threadSafeChartContext;
            _chartFramePeriodContext = chartFramePeriodContext;
            _analyticService = analyticService;

            SetBarsCommand = mobileRelayCommandFactory.Create(
                () => SetValueAndClose(ChartPlotType.Bars));

            SetCandleSticksCommand = mobileRelayCommandFactory.Create(
                () => SetValueAndClose(ChartPlotType.CandleSticks));

            SetLineCommand = mobileRelayCommandFactory.Create(
                () => SetValueAndClose(ChartPlotType.Line));

            SetDotsCommand = mobileRelayCommandFactory.Create(
                () => SetValueAndClose(ChartPlotType.Dots));

            SetAreaCommand = mobileRelayCommandFactory.Create(
                () => SetValueAndClose(ChartPlotType.Area));

            _chartPlotTypeField = CalculatedFields.CreateCalculatedField(this,
                                                                         nameof(SelectedChartPlotType),
                                                                         () => _threadSafeChartContext.ChartPlotTypeContext.MainThreadValue,
                                                                         _threadSafeChartContext.ChartPlotTypeContext.MainThreadValue);

            MainThreadChartColorsViewModel = mainThreadChartColorsViewModelFactory.Create(ChartSize.FullScreen, _threadSafeChartContext);

            // Lets the highlighted type follow changes made anywhere on the context, not only
            // those made by these commands.
            _threadSafeChartContext.ChartPlotTypeContext.ChangedInMainThread += OnPlotTypeChanged;
        }

        public ChartPlotType SelectedChartPlotType => _chartPlotTypeField.Value;
        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public IMobileCommand SetBarsCommand { get; }
        public IMobileCommand SetCandleSticksCommand { get; }
        public IMobileCommand SetLineCommand { get; }
        public IMobileCommand SetDotsCommand { get; }
        public IMobileCommand SetAreaCommand { get; }

        public void Initialize(string symbolName)
        {
            _symbolName = symbolName;
        }

        private void OnPlotTypeChanged()
        {
            _chartPlotTypeField.Refresh();
        }

        /// <summary>
        /// Analytics runs first because it compares against the value still held in the context;
        /// after SetValue, the old type would be lost.
        /// </summary>
        private void SetValueAndClose(ChartPlotType chartPlotType)
        {
            TryTrackAnalytic(chartPlotType, _threadSafeChartContext.ChartPlotTypeContext.MainThreadValue);

            _threadSafeChartContext.ChartPlotTypeContext.SetValue(chartPlotType);
            _threadSafeChartContext.SelectedSheetContext.SetValue(SelectedSheet.None);
        }

        private void TryTrackAnalytic(ChartPlotType plotType, ChartPlotType oldPlotType)
        {
            // Tapping the type already selected, such as Line while Line is shown, records
            // nothing, though the value is still set and the sheet still closes.
            if (plotType == oldPlotType) return;

            var currentPeriod = _chartFramePeriodContext.ChartFramePeriod;
            _analyticService.Track(new ChartTypeChangedEvent(_symbolName, currentPeriod, plotType, oldPlotType));
        }

        public void Dispose()
        {
            _threadSafeChartContext.ChartPlotTypeContext.ChangedInMainThread -= OnPlotTypeChanged;

            SetBarsCommand.Dispose();
            SetCandleSticksCommand.Dispose();
            SetLineCommand.Dispose();
            SetDotsCommand.Dispose();
            SetAreaCommand.Dispose();
            // The colour view model was created in this class's constructor, so it is disposed
            // here too.
            MainThreadChartColorsViewModel.Dispose();
        }
    }
}
