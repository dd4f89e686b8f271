/*
 * Builds the full-screen chart screen around one thread-safe chart context that every part of the
 * screen shares. The constructor creates that context from the persisted plot type and options. It
 * then binds the persistence and selected-trade behaviors, the tools panel and the sheet panel to
 * the same context. Initialization asks the factory for the chart view model on the UI thread and
 * assigns it when creation succeeds. Only after that does it initialize the tools panel and then
 * the sheet. Dispose releases everything built in the constructor and disposes the created chart
 * view model once its creation task finishes.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Mobile.ViewModels.Commands;
    using Common.Domain;
    using Common.Domain.Trading.Orders;
    using Common.Domain.Trading.Positions;
    using Common.ViewModels.Threading;
    using Context;
    using Core.Container;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Cancellation;
    using Core.Framework.Extension.Exceptions;
    using Core.Framework.Extension.Threading;
    using Core.Framework.Extension.Threading.Asserts;
    using Core.Framework.Extension.Tasks;
    using Domain.Chart;
    using Domain.Context;
    using MvvmCross.Platform.Platform;
    using Navigation;
    using Mobile.ViewModels.ValueSources.Threading;
    using ViewModels.Base;
    using ViewModels.Main.ConnectionStatus;
    using Settings;

    /// <summary>
    /// PerDependency export, so each full-screen chart screen gets its own chart context, behaviors
    /// and panels.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Chart",
        typeof(IFullScreenChartViewModel),
        typeof(FullScreenChartViewModel))]
    public sealed class FullScreenChartViewModel : TabOrScreenViewModel, IFullScreenChartViewModel
    {
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly IChartViewModelFactory _chartViewModelFactory;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;
        private readonly IThreadSafeChartContext _threadSafeChartContext;
        private readonly IThreadSafeChartContextPersistenceBehavior _threadSafeChartContextPersistenceBehavior;
        private readonly IThreadSafeChartContextSelectedTradeBehavior _threadSafeChartContextSelectedTradeBehavior;

        private IChartViewModel _chartViewModel;
        private Task<IChartViewModel> _createChartViewModelTask;

        public FullScreenChartViewModel(
            IChartViewModelFactory chartViewModelFactory,
            IFactory<IThreadSafeChartContext, IChartToolsPanelViewModel> chartToolsPanelViewModelFactory,
            IFactory<IFullScreenViewModel, IThreadSafeChartContext, IChartSheetViewModel> chartSheetViewModelFactory,
            IFactory<IThreadSafeChartContext, IThreadSafeChartContextPersistenceBehavior>
                threadSafeChartContextPersistenceBehaviorFactory,
            IFactory<IThreadSafeChartContext, IThreadSafeChartContextSelectedTradeBehavior>
                threadSafeChartContextSelectedTradeBehaviorFactory,
            IConnectionStatusTypeValueSource connectionStatusTypeValueSource,
            INavigationService navigationService,
            ITaskSchedulersProvider taskSchedulersProvider,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IThreadSafeChartContextFactory threadSafeChartContextFactory,
            IChartSettingsPersistenceService chartSettingsPersistenceService)
        {
            // The sheet, tools panel and trade start at None, Main and null. Only the plot type
            // and options come from the persisted settings.
            _threadSafeChartContext = threadSafeChartContextFactory.Create(
                SelectedSheet.None,
                SelectedToolsPanel.Main,
                null,
                chartSettingsPersistenceService.ChartPlotType,
                chartSettingsPersistenceService.Options);

            // Both behaviors must be built from the context created just above, so the context has
            // to exist before them and before the panels.
            _threadSafeChartContextPersistenceBehavior =
                threadSafeChartContextPersistenceBehaviorFactory.Create(_threadSafeChartContext);

            _threadSafeChartContextSelectedTradeBehavior =
                threadSafeChartContextSelectedTradeBehaviorFactory.Create(_threadSafeChartContext);

            _chartViewModelFactory = chartViewModelFactory;
            _taskSchedulersProvider = taskSchedulersProvider;
            _cancellationTokenSource = new CancellationTokenSource();
            ConnectionStatusViewModel = connectionStatusTypeValueSource.ToThreadSafeViewModel();

            // Closing goes through the navigation service with this instance, so the screen is
            // closed by reference rather than by type.
            BackCommand = mobileRelayCommandFactory.Create(() => navigationService.Close(this), null, true);

            // The tools panel and the sheet receive the same context instance, so a change made in
            // one is seen by the other and by the behaviors. The sheet also gets this view model
            // as its full-screen owner.
            ChartToolsPanelViewModel = chartToolsPanelViewModelFactory.Create(_threadSafeChartContext);
            ChartSheetViewModel = chartSheetViewModelFactory.Create(this, _threadSafeChartContext);
        }

        public IChartViewModel ChartViewModel
        {
            get { return _chartViewModel; }
            private set
            {
                // Assigning the same reference is ignored. Any other value disposes the previous
                // chart view model first, so this class owns whichever chart view model it holds.
                if (_chartViewModel == value)
                {
                    return;
                }

                _chartViewModel?.Dispose();
                _chartViewModel = value;
                RaisePropertyChanged(nameof(ChartViewModel));
            }
        }

        public IMobileCommand BackCommand { get; }

        public string Title => string.Empty;

        public string AnalyticScreenId => "FullScreenChart";

        /// <summary>
        /// A parameter that is null or of another type falls back to a default parameters object,
        /// which has a null SymbolName and default flags.
        /// </summary>
        public Task InitializeAsync(object parameter)
        {
            return InitializeAsync(parameter as FullScreenChartViewModelParameters ??
                                   new FullScreenChartViewModelParameters());
        }

        /// <summary>
        /// No code sets this property, so it stays false.
        /// </summary>
        public bool IsSecondInitializationAllowed { get; }
        public IChartToolsPanelViewModel ChartToolsPanelViewModel { get; }
        public IChartSheetViewModel ChartSheetViewModel { get; }

        public IThreadSafeValueSourceViewModel<ConnectionStatusType> ConnectionStatusViewModel { get; }

        public async Task InitializeAsync(FullScreenChartViewModelParameters parameter)
        {
            await Init(parameter);
        }

        public async Task Init(FullScreenChartViewModelParameters parameters)
        {
            var chartParameters = new ChartViewModelFactoryParameters(_threadSafeChartContext,
                parameters.SymbolName,
                null,
                parameters.PendingOrdersVisibilityMode,
                ChartSize.FullScreen,
                ScaleToFitMode.FitPriceGraph);

            // The task is stored so Dispose can reach the chart view model even if creation
            // finishes after the screen is closed.
            _createChartViewModelTask = _chartViewModelFactory.CreateAsyncInUiThread(chartParameters);
            // The code awaits the continuation, not the creation task. A faulted or cancelled
            // creation therefore does not throw here, and the panels below still get initialized.
            // CancellationToken.None keeps the continuation from being skipped.
            await _createChartViewModelTask.ContinueWith(
                OnChartViewModelCreated,
                null,
                CancellationToken.None,
                TaskContinuationOptions.None,
                _taskSchedulersProvider.UIThread);

            // The tools panel is initialized before the sheet, and the sheet's initialization is
            // awaited, so this method completes only after both.
            ChartToolsPanelViewModel.Initialize(parameters);
            await ChartSheetViewModel.Initialize(parameters);
        }

        private void OnChartViewModelCreated(Task<IChartViewModel> task, object state)
        {
            // This runs on the UI scheduler passed to ContinueWith, so the ChartViewModel setter
            // and its property-changed event happen on the UI thread.
            ThreadAssert.IsUI();
            // If creation faulted or was cancelled, ChartViewModel keeps its current value, which
            // is null on first initialization.
            if (task.Status == TaskStatus.RanToCompletion)
            {
                ChartViewModel = task.Result;
            }
        }

        /// <summary>
        /// This reads Result from the creation task and disposes the chart view model it produced.
        /// </summary>
        private static void DisposeChartViewModel(Task<IChartViewModel> task)
        {
            task.Result.Dispose();
        }

        public void Dispose()
        {
            _cancellationTokenSource.CancelAndDispose();
            BackCommand.Dispose();
            ConnectionStatusViewModel.Dispose();
            ChartToolsPanelViewModel.Dispose();
            ChartSheetViewModel.Dispose();
            _threadSafeChartContextPersistenceBehavior.Dispose();
            _threadSafeChartContextSelectedTradeBehavior.Dispose();
            // The continuation waits for the creation task and then runs on the UI thread, so a
            // chart finishing after Dispose is still disposed. If Init was never called, the task
            // is null and this step is skipped.
            _createChartViewModelTask?.ContinueWith(DisposeChartViewModel, _taskSchedulersProvider.UIThread);
        }
    }
}
