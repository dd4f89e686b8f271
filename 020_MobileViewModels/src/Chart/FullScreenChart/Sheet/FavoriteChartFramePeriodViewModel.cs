/*
 * Backs one favourite time-frame button on the chart sheet. Clicking it sets the shared chart
 * period to the button's own period and closes the sheet. It reports itself as selected whenever
 * the shared period matches its own. It listens for period updates on the main thread, so its
 * highlight follows changes made by any button or from elsewhere.
 */
using Common.Domain.ChartFrames;
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    [Export(InstanceKind.PerDependency, typeof(IFavoriteChartFramePeriodViewModel))]
    public sealed class FavoriteChartFramePeriodViewModel : ViewModel, IFavoriteChartFramePeriodViewModel
    {
        private readonly IChartFramePeriodContext _chartFramePeriodContext;

        public FavoriteChartFramePeriodViewModel(IThreadSafeChartContext threadSafeChartContext,
                                                 IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
                                                 ChartFramePeriod chartFramePeriod,
                                                 IMobileRelayCommandFactory mobileRelayCommandFactory,
                                                 IChartFramePeriodContext chartFramePeriodContext)
        {
            ChartFramePeriod = chartFramePeriod;
            _chartFramePeriodContext = chartFramePeriodContext;
            // Supplied by the caller and possibly shared with other buttons, so Dispose leaves it
            // alone.
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;

            ClickCommand = mobileRelayCommandFactory.Create(
                () =>
                {
                    // The period is set before the sheet is closed.
                    _chartFramePeriodContext.ChartFramePeriod = ChartFramePeriod;
                    threadSafeChartContext.SelectedSheetContext.SetValue(SelectedSheet.None);
                });

            _chartFramePeriodContext.UpdatedInMainThread += OnChartFramePeriodContextUpdated;
        }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
        public ChartFramePeriod ChartFramePeriod { get; }

        public IMobileCommand ClickCommand { get; }
        public string Title => ChartFramePeriod.ToShortName();
        /// <summary>
        /// Compared on every read with nothing cached, so the update handler only has to announce
        /// the change.
        /// </summary>
        public bool IsSelected => _chartFramePeriodContext.ChartFramePeriod == ChartFramePeriod;

        private void OnChartFramePeriodContextUpdated()
        {
            RaisePropertyChanged(nameof(IsSelected));
        }

        public void Dispose()
        {
            _chartFramePeriodContext.UpdatedInMainThread -= OnChartFramePeriodContextUpdated;
            ClickCommand.Dispose();
        }
    }
}
