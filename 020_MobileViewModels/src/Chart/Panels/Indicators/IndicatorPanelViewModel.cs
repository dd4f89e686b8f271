/*
 * View model for an indicator panel. It forwards almost all of its dependencies to PanelViewModel
 * and changes only how the scale-to-fit Y transformation is computed. That transformation comes
 * from an injected calculation service, which is given this panel and is timed under a SystemTrace
 * measurement. The constructor stores the service and then scales the panel to fit at once.
 * Disposal is left to the base class.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Crosshair.Tool.Formatter;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IIndicatorPanelViewModel))]
    public class IndicatorPanelViewModel : PanelViewModel, IIndicatorPanelViewModel
    {
        private readonly IIndicatorPanelYTransformationCalculationService _indicatorPanelYTransformationCalculationService;

        /// <summary>
        /// The arguments are passed to the base constructor in its own order, not in this
        /// signature's order: chartOptionsViewModelFactory moves after sizeProviderFactory, and
        /// null is passed between the scale precision factory and the price distance formatter
        /// factory. Only the Y transformation service is kept here.
        /// </summary>
        public IndicatorPanelViewModel(
            IChartContext chartContext,
            IDimensions dimensions,
            IPanelContextFactory panelContextFactory,
            IFactory<IChartContext, IChartOptionsViewModel> chartOptionsViewModelFactory,
            IIndicatorPanelYTransformationCalculationService indicatorPanelYTransformationCalculationService,
            IFactory<IThreadSafeChartContext, IPlotTypeViewModel> plotTypeViewModelFactory,
            IFactory<ISizeProvider> sizeProviderFactory,
            ICrosshairPanelViewModelFactory crosshairPanelViewModelFactory,
            ICrosshairToolPanelViewModelFactory crosshairToolPanelViewModelFactory,
            IIndicatorPanelTitleCollectionViewModelFactory indicatorPanelTitleCollectionViewModelFactory,
            IFactory<IChartContext, IChartContextViewModel> chartContextViewModelFactory,
            IFactory<IChartContext, IUIThreadIndicatorInstanceRepository> uiThreadIndicatorInstanceRepositoryFactory,
            IFactory<IUIThreadIndicatorInstanceRepository, IPanelContext, IIndicatorLineCollectionViewModel> indicatorLineCollectionViewModelFactory,
            IFactory<IUIThreadIndicatorInstanceRepository, IChartContext, IScalePrecisionValueSource> scalePrecisionValueSourceFactory,
            IPriceDistanceFormatterFactory priceDistanceFormatterFactory,
            IUIThreadDrawingViewModelCollectionFactory drawingViewModelCollectionFactory,
            IFactory<IChartContext, IIsPeriodSeparatorsVisibleViewModel> isPeriodSeparatorsVisibleViewModelFactory)
            : base(
                chartContext,
                dimensions,
                panelContextFactory,
                plotTypeViewModelFactory,
                sizeProviderFactory,
                chartOptionsViewModelFactory,
                crosshairPanelViewModelFactory,
                crosshairToolPanelViewModelFactory,
                indicatorPanelTitleCollectionViewModelFactory,
                chartContextViewModelFactory,
                uiThreadIndicatorInstanceRepositoryFactory,
                indicatorLineCollectionViewModelFactory,
                scalePrecisionValueSourceFactory,
                null,
                priceDistanceFormatterFactory,
                drawingViewModelCollectionFactory,
                isPeriodSeparatorsVisibleViewModelFactory)
        {
            // The service is stored before ScaleToFit is called, so
            // GetYTransformationForScaleToFit has it available if that call reaches it.
            _indicatorPanelYTransformationCalculationService = indicatorPanelYTransformationCalculationService;

            ScaleToFit();
        }

        /// <summary>
        /// Replaces the base scale-to-fit calculation with the indicator-specific service, which is
        /// given the whole panel.
        /// </summary>
        public override IYTransformation GetYTransformationForScaleToFit()
        {
            // The measurement scope is disposed after Calculate returns, so the measured span
            // covers the calculation.
            using (SystemTrace.Measure())
            {
                return _indicatorPanelYTransformationCalculationService.Calculate(this);
            }
        }

        ~IndicatorPanelViewModel()
        {
        }

        /// <summary>
        /// Adds nothing to the base cleanup; the stored calculation service is not disposed here.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
