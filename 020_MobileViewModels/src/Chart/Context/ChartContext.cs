/*
 * Holds the per-chart state that panels and controllers share: the symbol, position, size, data
 * sources, view port, crosshair and drawing models, and the current zoom parameters and date-time
 * transformation. Most members are fixed at construction. The zoom parameters and the date-time
 * transformation can be replaced, and each replacement with a different value notifies the
 * listeners of the matching event. ScrollState and FlingEffect are created here once per chart, so
 * every controller that reads them from the context sees the same instance. Dispose releases only
 * the colors view model, which this context creates itself.
 */
using System;
using Common.Domain.Application.Events;
using Common.Domain.TestInstrumentation;
using Common.Domain.TrendBars.ExtrapolationBars;
using Common.Domain.ValueSources;
using Core.Container;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.Indicators;
using Mobile.Domain.Chart.Crosshair;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.DataSource;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.NewDrawings.AxisAnchors;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Chart.Context
{
    public sealed class ChartContext : MemoryTrackingObject, IChartContext
    {
        /// <summary>
        /// Kept so SymbolWrapper can be read from the provider on each access instead of being
        /// copied at construction.
        /// </summary>
        private readonly IChartSymbolProvider _chartSymbolProvider;
        private readonly Event<IDateTimeTransformationChangedListener> _dateTimeTransformationChangedEvent;
        private readonly Event<IZoomParametersChangedListener> _zoomParametersChangedEvent;

        private IDateTimeTransformation _dateTimeTransformation;
        private IZoomParameters _zoomParameters;

        /// <summary>
        /// One instance per chart, shared by all panels; AutoScaleController reads its
        /// ScrollingPanelContext to tell whether another panel is the one scrolling.
        /// </summary>
        public ScrollState ScrollState { get; } = new ScrollState();

        /// <summary>
        /// One instance per chart, so a fling raised once reaches the fling handlers of every
        /// panel's AutoScaleController.
        /// </summary>
        public FlingEffect FlingEffect { get; } = new FlingEffect();

        /// <summary>
        /// Stores the collaborators as given; the only object built from them here is the colors
        /// view model, made by the factory from the chart size.
        /// </summary>
        public ChartContext(
            string symbolName,
            long? positionId,
            ChartSize chartSize,
            ScaleToFitMode scaleToFitMode,
            PendingOrdersVisibilityMode pendingOrdersVisibility,
            IUIThreadReadOnlyDataManager uiThreadDataManager,
            IViewPort viewPort,
            ICrosshairToolModel crosshairToolModel,
            IActiveDrawingAnchorsModel activeDrawingAnchorsModel,
            IChartSymbolProvider chartSymbolProvider,
            IUIThreadIndicatorInstancePerChartStorage uiThreadIndicatorInstancePerChartStorage,
            IMobileUIThreadChartDataSource uiThreadChartDataSource,
            IDateTimeCalculationService dateTimeCalculationService,
            ICurrentBarUIThreadService currentBarUIThreadService,
            IVariableValueSource<ChartMode> chartModeVariableValueSource,
            IZoomParameters zoomParameters,
            IDateTimeTransformation initialDateTimeTransformation,
            IThreadSafeChartContext threadSafeChartContext,
            IDateTimeTransformationCalculator dateTimeTransformationCalculator,
            IFactory<ChartSize, IChartColorsForUIThreadViewModel> chartColorsForUIThreadViewModelFactory)
        {
            _chartSymbolProvider = chartSymbolProvider;
            SymbolName = symbolName;
            PositionId = positionId;
            ChartSize = chartSize;
            PendingOrdersVisibility = pendingOrdersVisibility;
            UIThreadDataManager = uiThreadDataManager;
            ViewPort = viewPort;
            CrosshairToolModel = crosshairToolModel;
            ActiveDrawingAnchorsModel = activeDrawingAnchorsModel;
            UIThreadIndicatorInstancePerChartStorage = uiThreadIndicatorInstancePerChartStorage;
            UIThreadChartDataSource = uiThreadChartDataSource;
            Mode = chartModeVariableValueSource;
            ThreadSafeChartContext = threadSafeChartContext;
            DateTimeTransformationCalculator = dateTimeTransformationCalculator;
            DateTimeCalculationService = dateTimeCalculationService;
            CurrentBarUIThreadService = currentBarUIThreadService;
            ScaleToFitMode = scaleToFitMode;
            _zoomParameters = zoomParameters;
            // Both events are created with the UI thread kind, matching the UI-thread controllers
            // that subscribe to them, such as CrosshairPanelController.
            _dateTimeTransformationChangedEvent = new Event<IDateTimeTransformationChangedListener>(Core.Framework.Extension.Threading.ThreadKind.UI);
            _zoomParametersChangedEvent = new Event<IZoomParametersChangedListener>(Core.Framework.Extension.Threading.ThreadKind.UI);
            _dateTimeTransformation = initialDateTimeTransformation;
            // The context owns this instance and disposes it in Dispose.
            ColorsViewModel = chartColorsForUIThreadViewModelFactory.Create(chartSize);
        }

        public ICurrentBarUIThreadService CurrentBarUIThreadService { get; }

        public ChartSize ChartSize { get; }

        public long? PositionId { get; }

        public PendingOrdersVisibilityMode PendingOrdersVisibility { get; }

        /// <summary>
        /// Replacing the zoom parameters is what fires ZoomParametersChangedEvent; listeners are
        /// not told about assignments that change nothing.
        /// </summary>
        public IZoomParameters ZoomParameters
        {
            get { return _zoomParameters; }
            set
            {
                // The static Equals tolerates null on either side, and assigning an equal value
                // returns early, so setting the same parameters twice notifies once.
                if (Equals(_zoomParameters, value))
                {
                    return;
                }

                _zoomParameters = value;

                _zoomParametersChangedEvent.ForEachListener(l => l.OnZoomParametersChanged());
            }
        }

        public IUIThreadReadOnlyDataManager UIThreadDataManager { get; }

        public IViewPort ViewPort { get; }

        public IVariableValueSource<ChartMode> Mode { get; }

        public IThreadSafeChartContext ThreadSafeChartContext { get; }

        public IUIThreadIndicatorInstancePerChartStorage UIThreadIndicatorInstancePerChartStorage { get; }

        public IMobileUIThreadChartDataSource UIThreadChartDataSource { get; }

        public ScaleToFitMode ScaleToFitMode { get; }

        /// <summary>
        /// Setting a new transformation notifies DateTimeTransformationChangedEvent listeners, for
        /// example CrosshairPanelController, which re-places its crosshairs.
        /// </summary>
        public IDateTimeTransformation DateTimeTransformation
        {
            get { return _dateTimeTransformation; }
            set
            {
                // Equals is called on the current value, so the transformation passed in at
                // construction has to be non-null; an equal value returns here and fires no event.
                if (_dateTimeTransformation.Equals(value))
                {
                    return;
                }

                _dateTimeTransformation = value;

                _dateTimeTransformationChangedEvent.ForEachListener(l => l.OnDateTimeTransformationChanged());
            }
        }

        /// <summary>
        /// Read through the provider each time, so callers see whatever wrapper the provider
        /// currently holds.
        /// </summary>
        public IChartSymbolWrapper SymbolWrapper => _chartSymbolProvider.SymbolWrapper;

        public IDateTimeCalculationService DateTimeCalculationService { get; }

        public string SymbolName { get; }

        public IEvent<IDateTimeTransformationChangedListener> DateTimeTransformationChangedEvent =>
            _dateTimeTransformationChangedEvent;

        public IEvent<IZoomParametersChangedListener> ZoomParametersChangedEvent =>
            _zoomParametersChangedEvent;

        public ICrosshairToolModel CrosshairToolModel { get; }

        public IActiveDrawingAnchorsModel ActiveDrawingAnchorsModel { get; }

        public IDateTimeTransformationCalculator DateTimeTransformationCalculator { get; }

        public IChartColorsForUIThreadViewModel ColorsViewModel { get; }

        /// <summary>
        /// Only the colors view model is disposed; every other collaborator was passed in and stays
        /// with whoever supplied it.
        /// </summary>
        public void Dispose()
        {
            ColorsViewModel.Dispose();
        }
    }
}
