/*
 * Builds the UI-thread context for one chart. The caller supplies most of the parts. For each call
 * the factory creates new per-chart pieces: an indicator instance storage, vertical and horizontal
 * anchor models combined into an active drawing anchors model, a crosshair tool model and a
 * date-time transformation calculator. The colors view-model factory is passed on unused, so
 * ChartContext decides when to create its color view-model. The factory's own injected services
 * are shared by every context it builds.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.Indicators;
using Mobile.Domain;
using Mobile.Domain.Chart.Crosshair;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.DataSource;
using Mobile.ViewModels.Chart.NewDrawings.AxisAnchors;
using Mobile.ViewModels.Chart.Symbol;
using Common.Domain.Time;
using Common.Domain.ValueSources;
using Common.Domain.TrendBars.ExtrapolationBars;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Chart.FullScreenChart;

namespace Mobile.ViewModels.Chart.Context
{
    [Export(InstanceKind.PerDependency, "Chart", typeof (IChartContextFactory))]
    public sealed class ChartContextFactory : IChartContextFactory
    {
        public ChartContextFactory(IFactory<IUIThreadIndicatorInstancePerChartStorage> uiThreadIndicatorInstancePerChartStorageFactory,
            IObsoleteUserTimeService obsoleteUserTimeService,
            IFactory<ChartSize, IChartColorsForUIThreadViewModel> chartColorsForUIThreadViewModelFactory)
        {
            _uiThreadIndicatorInstancePerChartStorageFactory = uiThreadIndicatorInstancePerChartStorageFactory;
            _obsoleteUserTimeService = obsoleteUserTimeService;
            _chartColorsForUIThreadViewModelFactory = chartColorsForUIThreadViewModelFactory;
        }

        public IChartContext CreateForUiThread(string symbolName,
            long? positionId,
            ChartSize chartSize,
            IThreadSafeChartContext threadSafeChartContext,
            ScaleToFitMode scaleToFitMode,
            PendingOrdersVisibilityMode pendingOrdersVisibility,
            IUIThreadReadOnlyDataManager uiThreadDataManager,
            IViewPort viewPort, 
            IChartSymbolProvider chartSymbolProvider,
            IMobileUIThreadChartDataSource uiThreadChartDataSource,
            IDateTimeCalculationService dateTimeCalculationService,
            ICurrentBarUIThreadService currentBarUIThreadService,
            IVariableValueSource<ChartMode> chartModeVariableValueSource, 
            IZoomParameters zoomParameters, 
            DateTimeTransformation initialDateTimeTransformation)
        {
            // Fails when called off the UI thread, because every piece built here is a UI-thread
            // model.
            ThreadAssert.IsUI();

            // A new storage for each call keeps indicator instances from being shared between
            // charts.
            var uiThreadIndicatorInstancePerChartStorage = _uiThreadIndicatorInstancePerChartStorageFactory.Create();

            var verticalAnchorModel = new VerticalAnchorModel();
            var horizontalAnchorModel = new HorizontalAnchorModel();
            // The active anchors model is built from the two axis models created just above, so
            // the three stay linked to this chart only.
            var activeDrawingAnchorsModel = new ActiveDrawingAnchorsModel(verticalAnchorModel, horizontalAnchorModel);

            // Combines the caller's calculation service with the injected user time service.
            var dateTimeTransformationCalculator = new DateTimeTransformationCalculator(dateTimeCalculationService, _obsoleteUserTimeService);

            // Arguments are positional and must match the ChartContext constructor order. For
            // example, threadSafeChartContext comes early in this method's parameters but late in
            // this call.
            return new ChartContext(
                symbolName,
                positionId,
                chartSize,
                scaleToFitMode,
                pendingOrdersVisibility,
                uiThreadDataManager,
                viewPort,
                new CrosshairToolModel(),
                activeDrawingAnchorsModel,
                chartSymbolProvider,
                uiThreadIndicatorInstancePerChartStorage,
                uiThreadChartDataSource,
                dateTimeCalculationService,
                currentBarUIThreadService,
                chartModeVariableValueSource,
                zoomParameters,
                initialDateTimeTransformation, 
                threadSafeChartContext,
                dateTimeTransformationCalculator,
                _chartColorsForUIThreadViewModelFactory);
        }

        private readonly IFactory<ChartSize, IChartColorsForUIThreadViewModel> _chartColorsForUIThreadViewModelFactory;
        private readonly IObsoleteUserTimeService _obsoleteUserTimeService;
        private readonly IFactory<IUIThreadIndicatorInstancePerChartStorage> _uiThreadIndicatorInstancePerChartStorageFactory;
    }
}
