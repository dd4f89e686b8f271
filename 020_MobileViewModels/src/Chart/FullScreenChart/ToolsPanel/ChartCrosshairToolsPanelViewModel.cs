/*
 * Backs the crosshair tools panel on the full-screen chart. Its commands turn distance measuring
 * on or off, or close the panel, and each one writes a new CrosshairState into the shared chart
 * context. The two distance strings are computed from the distance-measure service on each read.
 * Whenever that service reports an update, the panel raises property-changed for both strings. The
 * colors view model is created here and disposed here.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    using Chart.Crosshair.Tool;
    using Colors;
    using Mobile.ViewModels.Commands;
    using Context;
    using Core.Container;
    using Core.Container.Attributes;
    using Domain.Chart;
    using MobileStrings = Mobile.LocalizedStrings.MobileStrings;
    using Localization;
    using ViewModels.Base;

    [Export(InstanceKind.PerDependency,
        typeof(IChartCrosshairToolsPanelViewModel))]
    public sealed class ChartCrosshairToolsPanelViewModel : ViewModel, IChartCrosshairToolsPanelViewModel
    {
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        private readonly ICrosshairDistanceMeasureService _crosshairDistanceMeasureService;
        private readonly IThreadSafeChartContext _threadSafeChartContext;
        /// <summary>
        /// Mirrors the second CrosshairState argument written by the two distance commands. Only
        /// those commands change it.
        /// </summary>
        private bool _isDistanceMeasureActive;

        public ChartCrosshairToolsPanelViewModel(
            IThreadSafeChartContext threadSafeChartContext,
            ICrosshairDistanceMeasureService crosshairDistanceMeasureService,
            IFactory<ChartSize, IThreadSafeChartContext, IMainThreadChartColorsViewModel> mainThreadChartColorsViewModelFactory,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider)
        {
            _crosshairDistanceMeasureService = crosshairDistanceMeasureService;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
            _threadSafeChartContext = threadSafeChartContext;

            // All three commands are UI-thread relay commands, so the state changes and the
            // property-changed events they cause start on the UI thread.
            TurnOffCommand = new UIThreadRelayCommand(TurnOff);
            TurnOnDistanceMeasureCommand = new UIThreadRelayCommand(TurnOnDistanceMeasure);
            TurnOffDistanceMeasureCommand = new UIThreadRelayCommand(TurnOffDistanceMeasure);
            // Built for full-screen size over the same context as the chart, and owned by this
            // panel.
            MainThreadChartColorsViewModel =
                mainThreadChartColorsViewModelFactory.Create(ChartSize.FullScreen, _threadSafeChartContext);
            _crosshairDistanceMeasureService.Updated += CrosshairDistanceMeasureServiceOnUpdated;
        }

        public IMobileCommand TurnOffCommand { get; }

        public IMobileCommand TurnOnDistanceMeasureCommand { get; }

        public IMobileCommand TurnOffDistanceMeasureCommand { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public bool IsDistanceMeasureActive
        {
            get { return _isDistanceMeasureActive; }
            private set
            {
                if (_isDistanceMeasureActive == value)
                {
                    return;
                }

                _isDistanceMeasureActive = value;
                RaisePropertyChanged(nameof(IsDistanceMeasureActive));
            }
        }

        /// <summary>
        /// Formats the service's date-time index distance with a localized template on every read,
        /// so it is never out of date.
        /// </summary>
        public string PeriodDistanceString =>
            string.Format(MobileStrings.CrosshairChartViewModel_Period__0,
                _crosshairDistanceMeasureService.DateTimeIndexDistance);

        /// <summary>
        /// Joins the broker-specific label, ": " and the price distance. For example, a
        /// PriceDistance of 12.5 gives the label followed by ": 12.5".
        /// </summary>
        public string PipsOrPointsString => _brokerSpecificStringsProvider.PipsAsObjective +
                                            ": " + _crosshairDistanceMeasureService.PriceDistance;

        /// <summary>
        /// The strings are computed properties, so raising their names is enough for bound views to
        /// read the new distances.
        /// </summary>
        private void CrosshairDistanceMeasureServiceOnUpdated()
        {
            RaisePropertyChanged(nameof(PipsOrPointsString));
            RaisePropertyChanged(nameof(PeriodDistanceString));
        }

        private void TurnOffDistanceMeasure()
        {
            // Both distance commands write a CrosshairState whose first argument is true. Only the
            // second argument differs, matching the flag set on the next line.
            _threadSafeChartContext.CrosshairContext.SetValue(new CrosshairState(true, false));
            IsDistanceMeasureActive = false;
        }

        private void TurnOnDistanceMeasure()
        {
            _threadSafeChartContext.CrosshairContext.SetValue(new CrosshairState(true, true));
            IsDistanceMeasureActive = true;
        }

        private void TurnOff()
        {
            // Distance measuring is switched off before the panel returns to Main, so leaving the
            // panel does not leave the measurement active in the context.
            TurnOffDistanceMeasure();
            _threadSafeChartContext.SelectedToolsPanelContext.SetValue(SelectedToolsPanel.Main);
        }

        public void Dispose()
        {
            // The service event is removed before the commands and the colors view model are
            // disposed, so a late update cannot raise events on a disposed panel.
            _crosshairDistanceMeasureService.Updated -= CrosshairDistanceMeasureServiceOnUpdated;
            TurnOffCommand.Dispose();
            TurnOnDistanceMeasureCommand.Dispose();
            TurnOffDistanceMeasureCommand.Dispose();
            MainThreadChartColorsViewModel.Dispose();
        }
    }
}
