/*
 * Computes the final crosshair price for one panel. It first turns a fixed pixel radius into a
 * price radius with the panel's Y transformation. Next it picks a snapping strategy for the
 * chart's current plot type, and last it rounds the result. The strategy provider is built once in
 * the constructor from the chart's UI-thread data manager and date-time service, so every call
 * reads the same bar data.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;

namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    /// <summary>
    /// PerDependency, one per panel context: it snaps to bar prices within a pixel radius, then
    /// rounds to the panel's scale precision.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Chart", typeof(IMagneticChartPriceCalculationService))]
    public class MagneticChartPriceCalculationService : IMagneticChartPriceCalculationService
    {
        private readonly IPriceMagneticAreaCalculationService _areaCalculationService;
        private readonly IPanelContext _panelContext;
        private readonly IMagneticPriceStrategyProvider _magneticPriceStrategyProvider;
        private readonly IScalePrecisionValueSource _scalePrecisionValueSource;

        public MagneticChartPriceCalculationService(IPanelContext panelContext, IPriceMagneticAreaCalculationService areaCalculationService, IFactory<AlgoModel.DataManager.IUIThreadReadOnlyDataManager, Common.Domain.TrendBars.ExtrapolationBars.IDateTimeCalculationService, IMagneticPriceStrategyProvider> magneticPriceStrategyProviderFactory)
        {
            _panelContext = panelContext;
            _areaCalculationService = areaCalculationService;
            _scalePrecisionValueSource = panelContext.ScalePrecisionValueSource;

            var dataManager = panelContext.ChartContext.UIThreadDataManager;
            var dateTimeCalculationService = panelContext.ChartContext.DateTimeCalculationService;
            _magneticPriceStrategyProvider = magneticPriceStrategyProviderFactory.Create(dataManager, dateTimeCalculationService);
        }

        public double Calculate(double price, DateTime dateTime, IYTransformation yTransformation)
        {
            // Recomputed on each call, so a change in the transformation's scale changes the
            // radius.
            var priceDelta = _areaCalculationService.GetPriceDelta(yTransformation);

            // The plot type is read at call time, so switching plot type switches strategy without
            // rebuilding this service.
            var magneticPrice = _magneticPriceStrategyProvider
                .GetStrategy(_panelContext.ChartContext.ThreadSafeChartContext.ChartPlotTypeContext.UiThreadValue)
                .SnapPriceIfNeeded(price, dateTime, priceDelta);

            return MagnetiteByScalePrecision(magneticPrice);
        }

        private double MagnetiteByScalePrecision(double price)
        {
            // Math.Round uses banker's rounding by default: with precision 2, 1.23456 gives 1.23
            // and 1.125 gives 1.12. The precision must be 0 to 15, or Math.Round throws.
            var roundedPrice = Math.Round(price, _scalePrecisionValueSource.Value);
            return roundedPrice;
        }
    }
}
