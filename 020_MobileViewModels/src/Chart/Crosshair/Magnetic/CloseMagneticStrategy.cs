/*
 * Snaps a crosshair price to the close of the bar at a given time when the two lie within a price
 * radius. It serves the plot types that draw only closes.
 */
using System;
using Common.Domain.TrendBars.ExtrapolationBars;
using Core.Container.Attributes;
using Mobile.AlgoModel.DataManager;

namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(ICloseMagneticStrategy))]
    public class CloseMagneticStrategy : ICloseMagneticStrategy
    {
        private readonly IDateTimeCalculationService _dateTimeCalculationService;
        private readonly IUIThreadReadOnlyDataManager _uiThreadDataManager;

        public CloseMagneticStrategy(IUIThreadReadOnlyDataManager uiThreadDataManager, IDateTimeCalculationService dateTimeCalculationService)
        {
            _uiThreadDataManager = uiThreadDataManager;
            _dateTimeCalculationService = dateTimeCalculationService;
        }

        public double SnapPriceIfNeeded(double price, DateTime dateTime, double priceMagneticAreaRadius)
        {
            // No bar for the time, or a NaN close, leaves the price as is.
            var index = _dateTimeCalculationService.GetIndexByInterpolatedOpenTime(dateTime);

            if (index == null)
                return price;

            var closePrice = _uiThreadDataManager.Close[index.Value];

            if (double.IsNaN(closePrice))
                return price;

            // Example: price 100.4, close 100.0 and radius 0.5 give a difference of 0.4, which
            // fits, so 100.0 is returned. With radius 0.3 the price stays 100.4. A difference
            // equal to the radius still snaps.
            var closeDifference = Math.Abs(price - closePrice);

            if (closeDifference <= priceMagneticAreaRadius)
                return closePrice;

            return price;
        }
    }
}
