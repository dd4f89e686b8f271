/*
 * Maps each chart plot type to the snapping strategy that suits what it draws. Candlesticks and
 * bars snap to any of open, high, low and close, while dots, line and area snap to the close only.
 */
using System.Collections.Generic;
using Common.Domain.TrendBars.ExtrapolationBars;
using Core.Container;
using Core.Container.Attributes;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.Chart;

namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IMagneticPriceStrategyProvider))]
    public class MagneticPriceStrategyProvider : IMagneticPriceStrategyProvider
    {
        private readonly Dictionary<ChartPlotType, IMagneticPriceStrategy> _strategies = new Dictionary<ChartPlotType, IMagneticPriceStrategy>();

        public MagneticPriceStrategyProvider(IUIThreadReadOnlyDataManager dataManager, IDateTimeCalculationService dateTimeCalculationService,
            IFactory<IUIThreadReadOnlyDataManager, IDateTimeCalculationService, ICloseMagneticStrategy>closeMagneticStrategyFactory,
            IFactory<IUIThreadReadOnlyDataManager, IDateTimeCalculationService, IOhlcMagneticStrategy>ohlcMagneticStrategyFactory)
        {
            // One instance of each strategy is shared by all the plot types that use it, and both
            // are bound to the same data manager and date-time service.
            var closeMagneticStrategy = closeMagneticStrategyFactory.Create(dataManager, dateTimeCalculationService);
            var ohlcMagneticStrategy = ohlcMagneticStrategyFactory.Create(dataManager, dateTimeCalculationService);
            _strategies.Add(ChartPlotType.CandleSticks, ohlcMagneticStrategy);
            _strategies.Add(ChartPlotType.Bars, ohlcMagneticStrategy);
            _strategies.Add(ChartPlotType.Dots, closeMagneticStrategy);
            _strategies.Add(ChartPlotType.Line, closeMagneticStrategy);
            _strategies.Add(ChartPlotType.Area, closeMagneticStrategy);
        }

        /// <summary>
        /// A plot type not registered in the constructor makes the dictionary indexer throw
        /// KeyNotFoundException.
        /// </summary>
        public IMagneticPriceStrategy GetStrategy(ChartPlotType plotType) => _strategies[plotType];
    }
}
