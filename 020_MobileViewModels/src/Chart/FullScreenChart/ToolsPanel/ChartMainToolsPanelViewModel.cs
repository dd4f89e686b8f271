/*
 * Drives the full-screen chart's main tool bar. Each tool button has a short-tap and a long-tap
 * command: one toggles a bottom sheet through the shared selected-sheet context, the other closes
 * any open sheet and pushes a settings or selector screen. Every command goes through
 * CreateCommand, which first awaits the chart tutorial service and skips the action when a
 * tutorial was shown or the wait was cancelled. The frame period, plot type and selected sheet are
 * exposed through calculated fields that are refreshed from the contexts' main-thread events, so
 * other components that change those contexts are reflected here. Until Initialize runs, the
 * symbol name is null and the positions-and-orders flag is false; Dispose unsubscribes, disposes
 * every command and the colors view model, and cancels any pending tutorial wait.
 */
using Common.Domain.ChartFrames;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.ViewModels.Threading;
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using MvvmCross.ViewModels;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// Exported as Single, unlike the PerDependency order and position panels. The symbol name and
    /// options flag therefore hold whatever the latest Initialize call supplied.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IChartMainToolsPanelViewModel))]
    public sealed class ChartMainToolsPanelViewModel : ViewModel, IChartMainToolsPanelViewModel,
        IDisposable
    {
        private readonly IAnalyticService _analyticService;
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly ICalculatedField<ChartFramePeriod> _chartFramePeriodField;
        private readonly ICalculatedField<ChartPlotType> _chartPlotTypeField;
        private readonly IFavoriteChartFramePeriodPersistenceService _favoriteChartFramePeriodPersistenceService;
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly INavigationService _navigationService;

        /// <summary>
        /// Created once in the constructor. Its public token is handed to every tutorial wait, and
        /// Dispose cancels it. A wait that observes the cancellation ends in
        /// OperationCanceledException, which CreateCommand ignores.
        /// </summary>
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ICalculatedField<SelectedSheet> _selectedSheetField;
        private readonly IShowChartTutorialService _showChartTutorialService;
        private readonly IThreadSafeChartContext _threadSafeChartContext;
        /// <summary>
        /// Both this flag and _symbolName are written only by Initialize and read when a command
        /// runs, not when it is created. A tap before Initialize therefore passes null and false on
        /// to the pushed screens.
        /// </summary>
        private bool _showPositionsAndOrdersOptions;
        private string _symbolName;

        public ChartMainToolsPanelViewModel(INavigationService navigationService,
            IThreadSafeChartContext threadSafeChartContext, INavigationCommandFactory navigationCommandFactory,
            IFactory<ChartSize, IThreadSafeChartContext, IMainThreadChartColorsViewModel>
                mainThreadChartColorsViewModelFactory, IChartFramePeriodContext chartFramePeriodContext,
            IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService,
            IShowChartTutorialService showChartTutorialService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IAnalyticService analyticService)
        {
            _navigationService = navigationService;
            _threadSafeChartContext = threadSafeChartContext;
            _navigationCommandFactory = navigationCommandFactory;
            _chartFramePeriodContext = chartFramePeriodContext;
            _favoriteChartFramePeriodPersistenceService = favoriteChartFramePeriodPersistenceService;
            _showChartTutorialService = showChartTutorialService;
            _analyticService = analyticService;

            // Must exist before any command can run, because every action built by CreateCommand
            // reads its PublicToken.
            _privateCancellationToken = privateCancellationTokenFactory.Create();

            // The plot-type and crosshair buttons bind the same action to both taps. The others
            // pair a sheet toggle with a navigation.
            ChartFramePeriodShortTapCommand = CreateCommand(ToggleChartFramePeriodSheet);
            ChartFramePeriodLongTapCommand = CreateCommand(NavigateTabbedChartFramePeriodSelector);
            PlotTypeShortTapCommand = CreateCommand(ToggleChartPlotTypeSheet);
            PlotTypeLongTapCommand = CreateCommand(ToggleChartPlotTypeSheet);
            IndicatorShortTapCommand = CreateCommand(ToggleIndicatorsSheet);
            IndicatorLongTapCommand = CreateCommand(NavigateToIndicatorSettings);
            OrderShortTapCommand = CreateCommand(ToggleOrderSheet);
            OrderLongTapCommand = CreateCommand(NavigateToOrderScreen);
            DrawingShortTapCommand = CreateCommand(ToggleDrawingsSheet);
            DrawingLongTapCommand = CreateCommand(NavigateToDrawingsSettings);
            CrosshairShortTapCommand = CreateCommand(TurnOnCrosshairToolsPanel);
            CrosshairLongTapCommand = CreateCommand(TurnOnCrosshairToolsPanel);
            SettingsShortTapCommand = CreateCommand(ToggleOptionsSheet);
            SettingsLongTapCommand = CreateCommand(NavigateToSettings);

            // Owned by this view model, built for the full-screen size over the same chart
            // context, and disposed in Dispose.
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModelFactory.Create(ChartSize.FullScreen,
                                                 _threadSafeChartContext);

            // Each calculated field re-evaluates its lambda when Refresh is called by the matching
            // event handler below. The name passed matches the public property that exposes the
            // value.
            _chartFramePeriodField = CalculatedFields.CreateCalculatedField<ChartFramePeriod>(this,
                "ChartFramePeriod", () => _chartFramePeriodContext.ChartFramePeriod);

            _chartPlotTypeField = CalculatedFields.CreateCalculatedField<ChartPlotType>(this, "ChartPlotType",
                () => _threadSafeChartContext.ChartPlotTypeContext.MainThreadValue);

            _selectedSheetField = CalculatedFields.CreateCalculatedField<SelectedSheet>(this, "SelectedSheet",
                () => _threadSafeChartContext.SelectedSheetContext.MainThreadValue);

            // These three subscriptions are the only link between the shared contexts and the
            // calculated fields. Dispose removes exactly these three.
            _chartFramePeriodContext.UpdatedInMainThread += OnChartFramePeriodContextUpdated;
            _threadSafeChartContext.SelectedSheetContext.ChangedInMainThread += OnSelectedSheetContextChanged;
            _threadSafeChartContext.ChartPlotTypeContext.ChangedInMainThread += OnChartPlotTypeContextChanged;
        }

        /// <summary>
        /// Only copies two values and does not touch commands or subscriptions. Calling it again
        /// simply replaces the symbol and flag used by later taps.
        /// </summary>
        public void Initialize(FullScreenChartViewModelParameters fullScreenChartViewModelParameters)
        {
            _symbolName = fullScreenChartViewModelParameters.SymbolName;
            _showPositionsAndOrdersOptions = fullScreenChartViewModelParameters.ShowPositionsAndOrdersOptions;
        }

        /// <summary>
        /// Reads the context directly rather than _chartFramePeriodField.Value. The field is still
        /// refreshed on UpdatedInMainThread.
        /// </summary>
        public ChartFramePeriod ChartFramePeriod => _chartFramePeriodContext.ChartFramePeriod;

        public SelectedSheet SelectedSheet => _selectedSheetField.Value;

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public ChartPlotType ChartPlotType => _chartPlotTypeField.Value;

        public IMobileCommand ChartFramePeriodShortTapCommand { get; }

        public IMobileCommand ChartFramePeriodLongTapCommand { get; }

        public IMobileCommand PlotTypeShortTapCommand { get; }

        public IMobileCommand PlotTypeLongTapCommand { get; }

        public IMobileCommand IndicatorShortTapCommand { get; }

        public IMobileCommand IndicatorLongTapCommand { get; }

        public IMobileCommand OrderShortTapCommand { get; }

        public IMobileCommand OrderLongTapCommand { get; }

        public IMobileCommand DrawingShortTapCommand { get; }

        public IMobileCommand DrawingLongTapCommand { get; }

        public IMobileCommand CrosshairShortTapCommand { get; }

        public IMobileCommand CrosshairLongTapCommand { get; }

        public IMobileCommand SettingsShortTapCommand { get; }

        public IMobileCommand SettingsLongTapCommand { get; }

        /// <summary>
        /// Wraps a synchronous action in an async navigation command. When ShowTutorialIfNeeded
        /// returns true, the tap only shows the tutorial and the action is skipped, so the user has
        /// to tap again. When it returns false, the action runs right after the await.
        /// </summary>
        private INavigationCommand CreateCommand(Action action)
        {
            return _navigationCommandFactory.Create(async () =>
            {
                // Cancellation from Dispose surfaces as OperationCanceledException and is dropped
                // here, so a panel torn down mid-tutorial runs no action. Other exceptions are not
                // caught.
                try
                {
                    if (await _showChartTutorialService.ShowTutorialIfNeeded(
                            _privateCancellationToken.PublicToken))
                    {
                        return;
                    }

                    action();
                }
                catch (OperationCanceledException)
                {
                }
            });
        }

        /// <summary>
        /// The three handlers only call Refresh. They run on the main thread because they are
        /// attached to the contexts' main-thread events.
        /// </summary>
        private void OnChartPlotTypeContextChanged()
        {
            _chartPlotTypeField.Refresh();
        }

        private void OnSelectedSheetContextChanged()
        {
            _selectedSheetField.Refresh();
        }

        private void OnChartFramePeriodContextUpdated()
        {
            _chartFramePeriodField.Refresh();
        }

        /// <summary>
        /// Clears the sheet before pushing, so no sheet is still selected when the user returns.
        /// NavigateBack is passed as the after-place action together with the current symbol.
        /// </summary>
        private void NavigateToOrderScreen()
        {
            _threadSafeChartContext.SelectedSheetContext.SetValue(SelectedSheet.None);

            var vm = new CreateOrderViewModelParameters
            {
                AfterPlaceOrderNavigationAction = AfterPlaceOrderNavigationAction.NavigateBack,
                SymbolName = _symbolName
            };

            _navigationService.Push(typeof(CreateOrderViewModel), vm);
        }

        private void NavigateToSettings()
        {
            _threadSafeChartContext.SelectedSheetContext.SetValue(SelectedSheet.None);

            var parameter = new ChartOptionListViewModelParameter(_showPositionsAndOrdersOptions);

            _navigationService.Push(typeof(ChartOptionsPageViewModel), parameter);
        }

        /// <summary>
        /// Every toggle below follows the same rule: if the sheet is already selected, select None;
        /// otherwise select it. Example: with Indicators open, a short tap on Order sets
        /// QuickTrade, which replaces Indicators; a second tap sets None.
        /// </summary>
        private void ToggleOrderSheet()
        {
            _threadSafeChartContext.SelectedSheetContext.SetValue(
                _threadSafeChartContext.SelectedSheetContext.MainThreadValue == SelectedSheet.QuickTrade
                    ? SelectedSheet.None
                    : SelectedSheet.QuickTrade);
        }

        private void ToggleChartPlotTypeSheet()
        {
            _threadSafeChartContext.SelectedSheetContext.SetValue(
                _threadSafeChartContext.SelectedSheetContext.MainThreadValue == SelectedSheet.ChartPlotType
                    ? SelectedSheet.None
                    : SelectedSheet.ChartPlotType);
        }

        /// <summary>
        /// The frame-period sheet is toggled only when at least one favourite period is stored.
        /// With no favourites the short tap falls through to the tabbed selector, so it behaves
        /// like the long tap.
        /// </summary>
        private void ToggleChartFramePeriodSheet()
        {
            if (_favoriteChartFramePeriodPersistenceService.Items.Any())
            {
                _threadSafeChartContext.SelectedSheetContext.SetValue(
                    _threadSafeChartContext.SelectedSheetContext.MainThreadValue == SelectedSheet.ChartFramePeriod
                        ? SelectedSheet.None
                        : SelectedSheet.ChartFramePeriod);

                return;
            }

            NavigateTabbedChartFramePeriodSelector();
        }

        private void NavigateTabbedChartFramePeriodSelector()
        {
            _threadSafeChartContext.SelectedSheetContext.SetValue(SelectedSheet.None);

            // The tabbed period selector is pushed with a null parameter.
            _navigationService.Push(typeof(PeriodSelectorTabbedViewModel), null);
        }

        private void ToggleOptionsSheet()
        {
            _threadSafeChartContext.SelectedSheetContext.SetValue(
                _threadSafeChartContext.SelectedSheetContext.MainThreadValue == SelectedSheet.Options
                    ? SelectedSheet.None
                    : SelectedSheet.Options);
        }

        /// <summary>
        /// Closes any sheet, switches the tools panel context to Crosshair, then records the
        /// analytic event. The crosshair panel itself is driven by whoever observes
        /// SelectedToolsPanelContext.
        /// </summary>
        private void TurnOnCrosshairToolsPanel()
        {
            _threadSafeChartContext.SelectedSheetContext.SetValue(SelectedSheet.None);
            _threadSafeChartContext.SelectedToolsPanelContext.SetValue(SelectedToolsPanel.Crosshair);
            TrackCrosshairAnalytic();
        }

        /// <summary>
        /// The event carries the Crosshair mode name as its source, together with the symbol, frame
        /// period and plot type read at the moment of the tap.
        /// </summary>
        private void TrackCrosshairAnalytic()
        {
            var eventSource = ChartMode.Crosshair.ToString();

            var parameters = new ToolAppliedEvent(eventSource,
                _symbolName,
                _chartFramePeriodContext.ChartFramePeriod,
                _threadSafeChartContext.ChartPlotTypeContext.MainThreadValue);

            _analyticService.Track(parameters);
        }

        private void ToggleDrawingsSheet()
        {
            _threadSafeChartContext.SelectedSheetContext.SetValue(
                _threadSafeChartContext.SelectedSheetContext.MainThreadValue == SelectedSheet.Drawings
                    ? SelectedSheet.None
                    : SelectedSheet.Drawings);
        }

        /// <summary>
        /// Like the other long taps, this closes the sheet before pushing, here passing the current
        /// symbol to the drawings collection screen.
        /// </summary>
        private void NavigateToDrawingsSettings()
        {
            _threadSafeChartContext.SelectedSheetContext.SetValue(SelectedSheet.None);

            _navigationService.Push(typeof(DrawingCollectionViewModel),
                new DrawingCollectionViewModelParameter {SymbolName = _symbolName});
        }

        private void ToggleIndicatorsSheet()
        {
            _threadSafeChartContext.SelectedSheetContext.SetValue(
                _threadSafeChartContext.SelectedSheetContext.MainThreadValue == SelectedSheet.Indicators
                    ? SelectedSheet.None
                    : SelectedSheet.Indicators);
        }

        private void NavigateToIndicatorSettings()
        {
            _threadSafeChartContext.SelectedSheetContext.SetValue(SelectedSheet.None);

            var parameter = new IndicatorCollectionViewModelParameters
            {
                SymbolName = _symbolName
            };

            _navigationService.Push(typeof(IndicatorCollectionViewModel), parameter);
        }

        /// <summary>
        /// Unsubscribes first so no refresh reaches this object after disposal starts. The token is
        /// cancelled last, after the commands are disposed.
        /// </summary>
        public void Dispose()
        {
            _chartFramePeriodContext.UpdatedInMainThread -= OnChartFramePeriodContextUpdated;
            _threadSafeChartContext.SelectedSheetContext.ChangedInMainThread -= OnSelectedSheetContextChanged;
            _threadSafeChartContext.ChartPlotTypeContext.ChangedInMainThread -= OnChartPlotTypeContextChanged;

            ChartFramePeriodShortTapCommand.Dispose();
            ChartFramePeriodLongTapCommand.Dispose();
            PlotTypeShortTapCommand.Dispose();
            PlotTypeLongTapCommand.Dispose();
            IndicatorShortTapCommand.Dispose();
            IndicatorLongTapCommand.Dispose();
            OrderShortTapCommand.Dispose();
            OrderLongTapCommand.Dispose();
            DrawingShortTapCommand.Dispose();
            DrawingLongTapCommand.Dispose();
            CrosshairShortTapCommand.Dispose();
            CrosshairLongTapCommand.Dispose();
            SettingsShortTapCommand.Dispose();
            SettingsLongTapCommand.Dispose();

            MainThreadChartColorsViewModel.Dispose();

            _privateCancellationToken.Cancel();
        }
    }
}
