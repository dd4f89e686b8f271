/*
 * Builds main chart panel view models. The container supplies one shared instance that holds the
 * services and sub-factories a main panel needs, and each Create call passes them, with the
 * caller's chart context, into a new MainPanelViewModel. The constructor only stores its
 * arguments, so all the work of building a panel's parts happens inside MainPanelViewModel. The
 * generic signatures set an order of construction: the indicator repository is made from a chart
 * context, and the indicator line, Ichimoku and scale precision factories take that repository as
 * input, while the trade collection and target factories need a panel context.
 */
using JetBrains.Annotations;
using Mobile.AlgoModel.DataManager;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Crosshair.Tool.Formatter;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Panels.SpotPrices;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Targets;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Chart.Warnings;

namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>
    /// Exported as a single instance with the "Chart" argument for IMainPanelViewModelFactory, so
    /// every consumer resolved through it shares these stored dependencies; state that belongs to
    /// one chart has to live in the objects Create returns, not in this class.
    /// </summary>
    [Export(InstanceKind.Single, "Chart", typeof(IMainPanelViewModelFactory))]
    public class MainPanelViewModelFactory : IMainPanelViewModelFactory
    {
        private readonly IFactory<IChartContext, IChartContextViewModel> _chartContextViewModelFactory;
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IFactory<IUIThreadReadOnlyDataManager, IChartLoadingStatusViewModel> _chartLoadingStatusViewModelFactory;
        private readonly IFactory<IChartContext, IChartOptionsViewModel> _chartOptionsViewModelFactory;
        private readonly ICrosshairPanelViewModelFactory _crosshairPanelViewModelFactory;
        private readonly ICrosshairToolPanelViewModelFactory _crosshairToolPanelViewModelFactory;
        /// <summary>
        /// _dimensions and _chartFramePeriodContext are plain objects rather than factories, so
        /// every main panel this instance creates receives the same two instances.
        /// </summary>
        private readonly IDimensions _dimensions;
        private readonly IUIThreadDrawingViewModelCollectionFactory _drawingViewModelCollectionFactory;
        /// <summary>
        /// This and the indicator line factory both take an indicator repository plus a panel
        /// context, so a panel can only build them once it has both.
        /// </summary>
        private readonly IFactory<IUIThreadIndicatorInstanceRepository, IPanelContext, ICloudsOfIchimokusViewModel> _ichimokusCollectionViewModelFactory;
        private readonly IFactory<IUIThreadIndicatorInstanceRepository, IPanelContext, IIndicatorLineCollectionViewModel> _indicatorLineCollectionViewModelFactory;
        private readonly IFactory<IChartContext, IIsPeriodSeparatorsVisibleViewModel> _isPeriodSeparatorsVisibleViewModelFactory;
        private readonly IMainPanelTitleCollectionViewModelFactory _mainPanelTitleCollectionViewModelFactory;
        private readonly IPanelContextFactory _panelContextFactory;
        /// <summary>
        /// Takes the thread-safe chart context type rather than IChartContext, unlike the other
        /// chart-level factories here.
        /// </summary>
        private readonly IFactory<IThreadSafeChartContext, IPlotTypeViewModel> _plotTypeViewModelFactory;
        private readonly IPriceDistanceFormatterFactory _priceDistanceFormatterFactory;
        private readonly IFactory<IUIThreadIndicatorInstanceRepository, IChartContext, IScalePrecisionValueSource> _scalePrecisionValueSourceFactory;
        /// <summary>
        /// Keyed by a panel view model, so its product can only be made once the panel object
        /// itself exists.
        /// </summary>
        private readonly IFactory<IPanelViewModel, IScrollToDefaultPositionViewModel> _scrollToDefaultPositionViewModelFactory;
        /// <summary>
        /// Parameterless, so each size provider it yields is independent of any chart or panel
        /// context.
        /// </summary>
        private readonly IFactory<ISizeProvider> _sizeProviderFactory;
        private readonly ISpotPriceLineViewModelsFactory _spotPriceLineViewModelsFactory;
        private readonly IFactory<IChartContext, IUIThreadIndicatorInstanceRepository> _uiThreadIndicatorInstanceRepositoryFactory;
        private readonly IFactory<IPanelContext, IUIThreadTradeCollectionViewModel> _uiThreadPositionCollectionViewModelFactory;
        private readonly IFactory<IPanelContext, IUIThreadTargetViewModel> _uiThreadTargetViewModelFactory;
        private readonly IFactory<IChartContext, IMainPanelYTransformationCalculationService> _yTransformationCalculationServiceFactory;
        private readonly IFactory<IChartContext, IUIThreadChartHangingRequestsWarningsViewModel> _uiThreadChartHangingRequestsWarningsViewModelFactory;

        /// <summary>
        /// Only stores the arguments. The [NotNull] marks are JetBrains static-analysis annotations
        /// with no runtime check, so a null dependency shows up only when MainPanelViewModel or a
        /// later call uses it.
        /// </summary>
        public MainPanelViewModelFactory([NotNull] IDimensions dimensions, [NotNull] IPanelContextFactory panelContextFactory,
                                         [NotNull] IFactory<IChartContext, IChartOptionsViewModel> chartOptionsViewModelFactory,
                                         [NotNull] IFactory<IUIThreadReadOnlyDataManager, IChartLoadingStatusViewModel> chartLoadingStatusViewModelFactory,
                                         [NotNull] IFactory<IChartContext, IMainPanelYTransformationCalculationService> yTransformationCalculationServiceFactory,
                                         [NotNull] IFactory<IThreadSafeChartContext, IPlotTypeViewModel> plotTypeViewModelFactory, [NotNull] IFactory<ISizeProvider> sizeProviderFactory,
                                         [NotNull] ICrosshairPanelViewModelFactory crosshairPanelViewModelFactory, [NotNull] ICrosshairToolPanelViewModelFactory crosshairToolPanelViewModelFactory,
                                         [NotNull] IMainPanelTitleCollectionViewModelFactory mainPanelTitleCollectionViewModelFactory,
                                         [NotNull] IFactory<IChartContext, IChartContextViewModel> chartContextViewModelFactory, [NotNull] ISpotPriceLineViewModelsFactory spotPriceLineViewModelsFactory,
                                         [NotNull] IFactory<IChartContext, IUIThreadIndicatorInstanceRepository> uiThreadIndicatorInstanceRepositoryFactory,
                                         [NotNull] IFactory<IUIThreadIndicatorInstanceRepository, IPanelContext, IIndicatorLineCollectionViewModel> indicatorLineCollectionViewModelFactory,
                                         [NotNull] IFactory<IUIThreadIndicatorInstanceRepository, IPanelContext, ICloudsOfIchimokusViewModel> ichimokusCollectionViewModelFactory,
                                         [NotNull] IFactory<IUIThreadIndicatorInstanceRepository, IChartContext, IScalePrecisionValueSource> scalePrecisionValueSourceFactory, 
                                         [NotNull] IFactory<IPanelContext, IUIThreadTradeCollectionViewModel> uiThreadPositionCollectionViewModelFactory,
                                         [NotNull] IFactory<IPanelViewModel, IScrollToDefaultPositionViewModel> scrollToDefaultPositionViewModelFactory,
                                         [NotNull] IPriceDistanceFormatterFactory priceDistanceFormatterFactory,
                                         [NotNull] IUIThreadDrawingViewModelCollectionFactory drawingViewModelCollectionFactory, 
                                         [NotNull] IFactory<IPanelContext,IUIThreadTargetViewModel> uiThreadTargetViewModelFactory,
                                         [NotNull] IFactory<IChartContext, IIsPeriodSeparatorsVisibleViewModel> isPeriodSeparatorsVisibleViewModelFactory,
                                         [NotNull] IChartFramePeriodContext chartFramePeriodContext,
                                         IFactory<IChartContext, IUIThreadChartHangingRequestsWarningsViewModel> uiThreadChartHangingRequestsWarningsViewModelFactory)
        {
            _dimensions = dimensions;
            _panelContextFactory = panelContextFactory;
            _chartOptionsViewModelFactory = chartOptionsViewModelFactory;
            _chartLoadingStatusViewModelFactory = chartLoadingStatusViewModelFactory;
            _yTransformationCalculationServiceFactory = yTransformationCalculationServiceFactory;
            _plotTypeViewModelFactory = plotTypeViewModelFactory;
            _sizeProviderFactory = sizeProviderFactory;
            _crosshairPanelViewModelFactory = crosshairPanelViewModelFactory;
            _crosshairToolPanelViewModelFactory = crosshairToolPanelViewModelFactory;
            _mainPanelTitleCollectionViewModelFactory = mainPanelTitleCollectionViewModelFactory;
            _chartContextViewModelFactory = chartContextViewModelFactory;
            _spotPriceLineViewModelsFactory = spotPriceLineViewModelsFactory;
            _uiThreadIndicatorInstanceRepositoryFactory = uiThreadIndicatorInstanceRepositoryFactory;
            _indicatorLineCollectionViewModelFactory = indicatorLineCollectionViewModelFactory;
            _ichimokusCollectionViewModelFactory = ichimokusCollectionViewModelFactory;
            _scalePrecisionValueSourceFactory = scalePrecisionValueSourceFactory;
            _uiThreadPositionCollectionViewModelFactory = uiThreadPositionCollectionViewModelFactory;
            _scrollToDefaultPositionViewModelFactory = scrollToDefaultPositionViewModelFactory;
            _priceDistanceFormatterFactory = priceDistanceFormatterFactory;
            _drawingViewModelCollectionFactory = drawingViewModelCollectionFactory;
            _uiThreadTargetViewModelFactory = uiThreadTargetViewModelFactory;
            _isPeriodSeparatorsVisibleViewModelFactory = isPeriodSeparatorsVisibleViewModelFactory;
            _chartFramePeriodContext = chartFramePeriodContext;
            _uiThreadChartHangingRequestsWarningsViewModelFactory = uiThreadChartHangingRequestsWarningsViewModelFactory;
        }

        /// <summary>
        /// Returns a new MainPanelViewModel on every call, even for the same chart context; nothing
        /// is cached, so each caller gets its own panel.
        /// </summary>
        public IMainPanelViewModel Create(IChartContext chartContext)
        {
            // Checks that the caller is on the UI thread before any panel parts are built,
            // matching the UI-thread types among the dependencies handed over.
            ThreadAssert.IsUI();
            // Arguments follow MainPanelViewModel's constructor order: the chart context first,
            // then the stored dependencies in the same order they were injected.
            return new MainPanelViewModel(chartContext,
                                          _dimensions,
                                          _panelContextFactory,
                                          _chartOptionsViewModelFactory,
                                          _chartLoadingStatusViewModelFactory,
                                          _yTransformationCalculationServiceFactory,
                                          _plotTypeViewModelFactory,
                                          _sizeProviderFactory,
                                          _crosshairPanelViewModelFactory,
                                          _crosshairToolPanelViewModelFactory,
                                          _mainPanelTitleCollectionViewModelFactory,
                                          _chartContextViewModelFactory,
                                          _spotPriceLineViewModelsFactory,
                                          _uiThreadIndicatorInstanceRepositoryFactory,
                                          _indicatorLineCollectionViewModelFactory,
                                          _ichimokusCollectionViewModelFactory, 
                                          _scalePrecisionValueSourceFactory, 
                                          _uiThreadPositionCollectionViewModelFactory,
                                          _scrollToDefaultPositionViewModelFactory,
                                          _priceDistanceFormatterFactory,
                                          _drawingViewModelCollectionFactory,
                                          _uiThreadTargetViewModelFactory,
                                          _isPeriodSeparatorsVisibleViewModelFactory,
                                          _chartFramePeriodContext,
                                          _uiThreadChartHangingRequestsWarningsViewModelFactory);
        }
    }
}
