/*
 * Builds and owns everything one chart needs on the UI thread: the data manager, data source, view
 * port, context, panels, controllers and extra-data downloader, all wired together in the
 * constructor. The chart loads once the data source reports ready, and reloads whenever the shared
 * frame period changes. Changes to the view port or zoom rebuild the date-time transformation
 * stored on the context, and selecting a tools panel switches the context between crosshair and
 * drag-or-zoom modes. Dispose must run on the UI thread; it removes every subscription before
 * disposing the owned parts.
 */
using System;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.TrendBars;
using Common.Domain.TrendBars.ExtrapolationBars;
using Common.ViewModels.Charts.LazyLoading;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.DataSource;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.LazyLoading;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.ViewModels.Chart
{
    [UIThreadZone]
    public class ChartViewModel : ViewModel, IChartViewModel, IZoomParametersChangedListener
    {
        private readonly IAutoScrollController _autoScrollController;
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IChartSymbolProvider _chartSymbolProvider;
        private readonly ICurrentBarUIThreadService _currentBarUIThreadService;
        private readonly IMobileExtraDataDownloader _mobileExtraDataDownloader;
        private readonly string _symbolName;
        private readonly IThreadSafeChartContext _threadSafeChartContext;
        private readonly IMobileUIThreadChartDataSource _uiChartDataSource;
        private readonly IViewPortController _viewPortController;
        /// <summary>
        /// Guards the initial load so that OpenChartIfNeeded loads at most once; later loads come
        /// only from frame period changes.
        /// </summary>
        private bool _chartWasOpen;
        private bool _hasInvalidDataError;

        public ChartViewModel(
            string symbolName,
            long? positionId,
            ScaleToFitMode scaleToFitMode,
            PendingOrdersVisibilityMode pendingOrdersVisibilityMode,
            ChartSize chartSize,
            IThreadSafeChartContext threadSafeChartContext,
            IChartContextFactory chartContextFactory,
            IPanelsCollectionViewModelFactory panelsCollectionViewModelFactory,
            IViewPortControllerFactory viewPortControllerFactory,
            IUIThreadChartSettingsService chartSettingsService,
            IFactory<ISizeProvider> sizeProviderFactory,
            IFactory<IViewPort, IUIThreadChartDataSource, IMobileExtraDataDownloader> mobileExtraDataDownloaderFactory,
            IFactory<IUIThreadDataManager, IMobileUIThreadChartDataSource> uiChartDataSourceFactory,
            IFactory<string, IChartSymbolProvider> chartSymbolProviderFactory,
            IFactory<IChartContext, IPanelViewModel, IAutoScrollController> autoScrollControllerFactory,
            IUIThreadDataManagerFactory uiThreadDataManagerFactory,
            ICurrentBarUIThreadServiceFactory currentBarUIThreadServiceFactory,
            IChartModeVariableValueSourceFactory chartModeVariableValueSourceFactory,
            IChartFramePeriodContext chartFramePeriodContext
        )
        {
            ThreadAssert.IsUI();

            _chartFramePeriodContext = chartFramePeriodContext;

            _symbolName = symbolName;

            _threadSafeChartContext = threadSafeChartContext;

            SizeProvider = sizeProviderFactory.Create();

            _chartSymbolProvider = chartSymbolProviderFactory.Create(_symbolName);

            _currentBarUIThreadService = currentBarUIThreadServiceFactory.Create();

            // The same view port instance goes to the context and later to the view port
            // controller, and its starting XCoordinate and MaxVisibleIndex seed the first
            // transformation.
            ViewPort viewPort = new ViewPort();

            IUIThreadDataManager uiThreadDataManager = uiThreadDataManagerFactory.Create();
            // Seeds the data manager with the current shared period before the data source is
            // created from it.
            uiThreadDataManager.ChartFramePeriod = _chartFramePeriodContext.ChartFramePeriod;

            _uiChartDataSource = uiChartDataSourceFactory.Create(uiThreadDataManager);

            var chartModeVariableValueSource = chartModeVariableValueSourceFactory.Create();

            // The open-time adapter feeds both the bar extrapolation and the date-time calculation
            // service.
            var openTimeAdapter = uiThreadDataManager.GetOnlyOpenTime();

            var barsExtrapolationService = ExtrapolationBarsFactory.CreateAverageOld(openTimeAdapter);

            var dateTimeCalculationService = new DateTimeCalculationService(openTimeAdapter, barsExtrapolationService);

            // This zoom object is used for the initial transformation and handed to the context;
            // later rebuilds read ChartContext.ZoomParameters instead.
            var zoomParameters = new ZoomParameters(10d, 5d, 1d);

            var dateTimeTransformation = new DateTimeTransformation(
                viewPort.XCoordinate,
                viewPort.MaxVisibleIndex,
                zoomParameters
            );

            ChartContext = chartContextFactory.CreateForUiThread(
                _symbolName,
                positionId,
                chartSize,
                threadSafeChartContext,
                scaleToFitMode,
                pendingOrdersVisibilityMode,
                uiThreadDataManager,
                viewPort,
                _chartSymbolProvider,
                _uiChartDataSource,
                dateTimeCalculationService,
                _currentBarUIThreadService,
                chartModeVariableValueSource,
                zoomParameters,
                dateTimeTransformation
            );

            // The downloader needs the context's view port, so it can only be created after the
            // context.
            _mobileExtraDataDownloader = mobileExtraDataDownloaderFactory.Create(
                ChartContext.ViewPort,
                _uiChartDataSource
            );

            // Zoom changes and view port changes both end in RecalculateDateTimeTransformation.
            ChartContext.ZoomParametersChangedEvent.AddListener(this, true);
            ChartContext.ViewPort.Changed += OnViewPortChanged;

            PanelsCollectionViewModel = panelsCollectionViewModelFactory.CreateForUiThread(
                ChartContext,
                chartSettingsService
            );

            _currentBarUIThreadService.Initialize(ChartContext);

            PanelsCollectionViewModel.PositionChangeRequested += OnPositionChangedRequested;

            // The view port controller and the auto-scroll controller both take the main panel, so
            // they must be created after the panels collection.
            _viewPortController = viewPortControllerFactory.Create(ChartContext, viewPort,
                PanelsCollectionViewModel.MainPanelViewModel);

            _autoScrollController =
                autoScrollControllerFactory.Create(ChartContext, PanelsCollectionViewModel.MainPanelViewModel);

            _chartFramePeriodContext.UpdatedInUIThread += OnChartFramePeriodChanged;

            // If the source is not ready yet, loading waits for this event; the direct call at the
            // end of the constructor covers a source that is already ready.
            _uiChartDataSource.IsReadyChanged += OpenChartIfNeeded;

            ColorsViewModel = ChartContext.ColorsViewModel;

            _threadSafeChartContext.SelectedToolsPanelContext.ChangedInUiThread += OnSelectedToolsPanelContextChanged;

            _uiChartDataSource.ErrorUpdated += OnErrorUpdated;

            OpenChartIfNeeded();
        }

        /// <summary>
        /// Read from the shared context each time, with no local copy.
        /// </summary>
        public ChartFramePeriod ChartFramePeriod => _chartFramePeriodContext.ChartFramePeriod;

        public bool HasInvalidDataError
        {
            get => _hasInvalidDataError;
            private set => SetProperty(ref _hasInvalidDataError, value);
        }

        public IChartColorsForUIThreadViewModel ColorsViewModel { get; }
        public bool Initialized => true;
        public IPanelsCollectionViewModel PanelsCollectionViewModel { get; }
        public ISizeProvider SizeProvider { get; }
        public IChartContext ChartContext { get; }

        public void OnZoomParametersChanged()
        {
            RecalculateDateTimeTransformation();
        }

        private void OnErrorUpdated()
        {
            ThreadAssert.IsUI();

            IChartSourceError? chartSourceError = _uiChartDataSource.Error;

            // Only InvalidData sets the flag; a null error gives a null type and clears it, and so
            // does any other error type.
            HasInvalidDataError = chartSourceError?.Type == ChartSourceErrorType.InvalidData;
        }

        private void OpenChartIfNeeded()
        {
            ThreadAssert.IsUI();

            // Example: at construction the source is not ready, so this returns; when IsReady
            // becomes true, the handler loads and sets the flag; every later IsReadyChanged
            // returns here.
            if (_chartWasOpen || !_uiChartDataSource.IsReady)
            {
                return;
            }

            _uiChartDataSource.Load(_symbolName, ChartFramePeriod);
            _chartWasOpen = true;
        }

        private void OnPositionChangedRequested(ChartXCoordinateChangeArgs args)
        {
            _viewPortController.UpdatePosition(args.XCoordinate, args.CoercionMode);
        }

        private void OnViewPortChanged(ViewPortFields viewPortFields)
        {
            RecalculateDateTimeTransformation();
        }

        private void OnSelectedToolsPanelContextChanged()
        {
            // Crosshair selection maps to Crosshair mode; any other value maps to DragOrZoom.
            ChartContext.Mode.SetValue(_threadSafeChartContext.SelectedToolsPanelContext.UiThreadValue ==
                                       SelectedToolsPanel.Crosshair
                ? ChartMode.Crosshair
                : ChartMode.DragOrZoom);
        }

        /// <summary>
        /// Raises the property first so bindings read the new period, then loads data for it; this
        /// path does not check IsReady or _chartWasOpen.
        /// </summary>
        private void OnChartFramePeriodChanged()
        {
            RaisePropertyChanged(nameof(ChartFramePeriod));
            _uiChartDataSource.Load(_symbolName, _chartFramePeriodContext.ChartFramePeriod);
        }

        private void RecalculateDateTimeTransformation()
        {
            using (SystemTrace.Measure())
            {
                ChartContext.DateTimeTransformation = CalculateDateTimeTransformation();
            }
        }

        /// <summary>
        /// A new transformation is built each time, and assigning it to the context is what
        /// publishes the change.
        /// </summary>
        private DateTimeTransformation CalculateDateTimeTransformation()
        {
            IViewPort viewPort = ChartContext.ViewPort;
            int maxXCoordinate = viewPort.MaxVisibleIndex;
            IZoomParameters zoomParameters = ChartContext.ZoomParameters;

            return new DateTimeTransformation(
                viewPort.XCoordinate,
                maxXCoordinate,
                zoomParameters
            );
        }

        public void Dispose()
        {
            ThreadAssert.IsUI();

            // All handlers are removed before any owned part is disposed, so no callback runs
            // against disposed objects.
            ChartContext.ZoomParametersChangedEvent.RemoveListener(this);
            _threadSafeChartContext.SelectedToolsPanelContext.ChangedInUiThread -= OnSelectedToolsPanelContextChanged;
            ChartContext.ViewPort.Changed -= OnViewPortChanged;
            _chartFramePeriodContext.UpdatedInUIThread -= OnChartFramePeriodChanged;
            _uiChartDataSource.IsReadyChanged -= OpenChartIfNeeded;

            PanelsCollectionViewModel.PositionChangeRequested -= OnPositionChangedRequested;

            _uiChartDataSource.ErrorUpdated -= OnErrorUpdated;

            // Owned parts are disposed here; the context and thread-safe context come from outside
            // and are left alone.
            PanelsCollectionViewModel.Dispose();

            _viewPortController.Dispose();
            _chartSymbolProvider.Dispose();
            _autoScrollController.Dispose();
            _uiChartDataSource.Dispose();
            _mobileExtraDataDownloader.Dispose();
            _currentBarUIThreadService.Dispose();
        }
    }
}
