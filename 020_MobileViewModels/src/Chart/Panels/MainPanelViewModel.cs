/*
 * Main chart panel view model that extends the shared panel base with price-specific parts such as
 * spot price lines, Ichimoku clouds, trades and a target. Everything is built in the constructor
 * from injected factories. These run after the base has created the panel context and indicator
 * repository that they use. Plot type changes on the UI thread trigger a scale-to-fit, while frame
 * period and chart option changes recompute ShowTickVolume. Vertical fitting is delegated to a
 * y-transformation service made for this chart context. Dispose releases the base first, then the
 * handlers and every part this class created.
 */
using Common.Domain.Symbols;
using Core.Container;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Crosshair.Tool.Formatter;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku;
using Mobile.ViewModels.Chart.Panels.Lines;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Panels.SpotPrices;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Targets;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Chart.Warnings;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>
    /// The base constructor also receives a price distance formatter built from the symbol's digits
    /// info, alongside the formatter factory itself.
    /// </summary>
    public sealed class MainPanelViewModel : PanelViewModel, IMainPanelViewModel
    {
        private readonly IChartContext _chartContext;
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IMainPanelYTransformationCalculationService _yTransformationCalculationService;
        private bool _showTickVolume;

        /// <summary>
        /// The base constructor runs first, so PanelContext, UIThreadIndicatorInstanceRepository
        /// and ChartContext are already set when the body builds the members that need them.
        /// </summary>
        public MainPanelViewModel(
            IChartContext chartContext,
            IDimensions dimensions,
            IPanelContextFactory panelContextFactory,
            IFactory<IChartContext, IChartOptionsViewModel> chartOptionsViewModelFactory,
            IFactory<IUIThreadReadOnlyDataManager, IChartLoadingStatusViewModel> chartLoadingStatusViewModelFactory,
            IFactory<IChartContext, IMainPanelYTransformationCalculationService> yTransformationCalculationServiceFactory,
            IFactory<IThreadSafeChartContext, IPlotTypeViewModel> plotTypeViewModelFactory,
            IFactory<ISizeProvider> sizeProviderFactory,
            ICrosshairPanelViewModelFactory crosshairPanelViewModelFactory,
            ICrosshairToolPanelViewModelFactory crosshairToolPanelViewModelFactory,
            IMainPanelTitleCollectionViewModelFactory mainPanelTitleCollectionViewModelFactory,
            IFactory<IChartContext, IChartContextViewModel> chartContextViewModelFactory,
            ISpotPriceLineViewModelsFactory spotPriceLineViewModelsFactory,
            IFactory<IChartContext, IUIThreadIndicatorInstanceRepository> uiThreadIndicatorInstanceRepositoryFactory,
            IFactory<IUIThreadIndicatorInstanceRepository, IPanelContext, IIndicatorLineCollectionViewModel> indicatorLineCollectionViewModelFactory,
            IFactory<IUIThreadIndicatorInstanceRepository, IPanelContext, ICloudsOfIchimokusViewModel> ichimokusCollectionViewModelFactory,
            IFactory<IUIThreadIndicatorInstanceRepository, IChartContext, IScalePrecisionValueSource> scalePrecisionValueSourceFactory,
            IFactory<IPanelContext, IUIThreadTradeCollectionViewModel> uiThreadPositionCollectionViewModelFactory,
            IFactory<IPanelViewModel, IScrollToDefaultPositionViewModel> scrollToDefaultPositionViewModelFactory,
            IPriceDistanceFormatterFactory priceDistanceFormatterFactory,
            IUIThreadDrawingViewModelCollectionFactory drawingViewModelCollectionFactory,
            IFactory<IPanelContext, IUIThreadTargetViewModel> uiThreadTargetViewModelFactory,
            IFactory<IChartContext, IIsPeriodSeparatorsVisibleViewModel> isPeriodSeparatorsVisibleViewModelFactory,
            IChartFramePeriodContext chartFramePeriodContext,
            IFactory<IChartContext, IUIThreadChartHangingRequestsWarningsViewModel> uiThreadChartHangingRequestsWarningsViewModelFactory

        ) : base(
            chartContext,
            dimensions,
            panelContextFactory,
            plotTypeViewModelFactory,
            sizeProviderFactory,
            chartOptionsViewModelFactory,
            crosshairPanelViewModelFactory,
            crosshairToolPanelViewModelFactory,
            mainPanelTitleCollectionViewModelFactory,
            chartContextViewModelFactory,
            uiThreadIndicatorInstanceRepositoryFactory,
            indicatorLineCollectionViewModelFactory,
            scalePrecisionValueSourceFactory,
            priceDistanceFormatterFactory.CreateFromDigitsInfo(chartContext.SymbolWrapper),
            priceDistanceFormatterFactory,
            drawingViewModelCollectionFactory,
            isPeriodSeparatorsVisibleViewModelFactory)
        {
            _chartContext = chartContext;
            _chartFramePeriodContext = chartFramePeriodContext;
            // Created per panel and owned here, so Dispose releases it.
            _yTransformationCalculationService = yTransformationCalculationServiceFactory.Create(chartContext);
            CloudsOfIchimokusViewModel = ichimokusCollectionViewModelFactory.Create(UIThreadIndicatorInstanceRepository, PanelContext);
            // Ask and bid lines come from the same factory call and differ only in SpotPriceType.
            AskLineViewModelWrapper = spotPriceLineViewModelsFactory.CreateSpotPriceLineViewModel(SpotPriceType.Ask, PanelContext);
            BidLineViewModelWrapper = spotPriceLineViewModelsFactory.CreateSpotPriceLineViewModel(SpotPriceType.Bid, PanelContext);

            LoadingStatusViewModel = chartLoadingStatusViewModelFactory.Create(ChartContext.UIThreadDataManager);

            // Each of these three subscriptions is matched by an unsubscription in Dispose with
            // the same handler.
            _chartContext.ThreadSafeChartContext.ChartPlotTypeContext.ChangedInUiThread += OnTrendBarPlotTypeChanged;
            _chartFramePeriodContext.UpdatedInUIThread += SetShowTickVolume;
            ChartContext.ThreadSafeChartContext.ChartOptionContext.ChangedInUiThread += SetShowTickVolume;

            Trades = uiThreadPositionCollectionViewModelFactory.Create(PanelContext);
            Target = uiThreadTargetViewModelFactory.Create(this.PanelContext);
            // Receives this panel before the constructor has finished, while
            // UIThreadChartHangingRequestsWarningsViewModel is still unset.
            ScrollToDefaultPositionViewModel = scrollToDefaultPositionViewModelFactory.Create(this);

            // Sets the initial value, because the subscribed events only fire on later changes.
            SetShowTickVolume();
            UIThreadChartHangingRequestsWarningsViewModel = uiThreadChartHangingRequestsWarningsViewModelFactory.Create(chartContext);
        }

        public IScrollToDefaultPositionViewModel ScrollToDefaultPositionViewModel { get; }
        /// <summary>
        /// The setter is private, and the value is assigned only in the constructor.
        /// </summary>
        public IUIThreadChartHangingRequestsWarningsViewModel UIThreadChartHangingRequestsWarningsViewModel { get; private set; }

        public IUIThreadTradeCollectionViewModel Trades { get; }

        public IUIThreadTargetViewModel Target { get; }

        public ICloudsOfIchimokusViewModel CloudsOfIchimokusViewModel { get; }

        /// <summary>
        /// Equal assignments are ignored, so bindings hear only real changes.
        /// </summary>
        public bool ShowTickVolume
        {
            get => _showTickVolume;
            private set
            {
                if (_showTickVolume == value)
                {
                    return;
                }

                _showTickVolume = value;
                RaisePropertyChanged(nameof(ShowTickVolume));
            }
        }

        /// <summary>
        /// The panel's current pixel height is the only argument passed. The call runs inside a
        /// SystemTrace measurement scope that ends when the using block exits.
        /// </summary>
        public override IYTransformation GetYTransformationForScaleToFit()
        {
            using (SystemTrace.Measure())
            {
                var heightInPixels = SizeProvider.HeightInPixels;
                return _yTransformationCalculationService.Calculate(heightInPixels);
            }
        }

        public IChartLoadingStatusViewModel LoadingStatusViewModel { get; }

        public ISpotPriceLineViewModelWrapper BidLineViewModelWrapper { get; }

        public ISpotPriceLineViewModelWrapper AskLineViewModelWrapper { get; }

        private void SetShowTickVolume()
        {
            // Tick volume shows only when both conditions hold. For example, the TickVolume option
            // on with a non-time-frame period gives false.
            var isTimeFrame = _chartFramePeriodContext.ChartFramePeriod is Common.Domain.ChartFrames.TimeFramePeriod;
            var hasEnumFlag = ChartContext.ThreadSafeChartContext.ChartOptionContext.UiThreadValue.HasFlag(ChartOption.TickVolume);
            ShowTickVolume = hasEnumFlag && isTimeFrame;
        }

        private void OnTrendBarPlotTypeChanged()
        {
            // A new plot type refits the vertical scale right away.
            ScaleToFit();
        }

        public override void Dispose()
        {
            // The base is disposed before this class unhooks its handlers and disposes the parts
            // it created.
            base.Dispose();
            ChartContext.ThreadSafeChartContext.ChartOptionContext.ChangedInUiThread -= SetShowTickVolume;
            _chartFramePeriodContext.UpdatedInUIThread -= SetShowTickVolume;
            _chartContext.ThreadSafeChartContext.ChartPlotTypeContext.ChangedInUiThread -= OnTrendBarPlotTypeChanged;
            AskLineViewModelWrapper.Dispose();
            BidLineViewModelWrapper.Dispose();
            ScrollToDefaultPositionViewModel.Dispose();
            LoadingStatusViewModel.Dispose();
            Trades.Dispose();
            Target.Dispose();
            CloudsOfIchimokusViewModel.Dispose();
            // This class created the service from its factory, so it disposes it here.
            _yTransformationCalculationService.Dispose();
            UIThreadChartHangingRequestsWarningsViewModel.Dispose();
        }
    }
}
