/*
 * Snaps a crosshair price to whichever of the bar's open, high, low or close lies nearest,
 * provided it is within the given radius. Otherwise the price passes through unchanged. The bar is
 * found from the time by its interpolated open time.
 */
using System;
using System.Linq;
using Common.Domain.TrendBars.ExtrapolationBars;
using Core.Container.Attributes;
using Mobile.AlgoModel.DataManager;

namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IOhlcMagneticStrategy))]
    public class OhlcMagneticStrategy : IOhlcMagneticStrategy
    {
        private readonly IUIThreadReadOnlyDataManager _uiThreadDataManager;
        private readonly IDateTimeCalculationService _dateTimeCalculationService;

        public OhlcMagneticStrategy(IUIThreadReadOnlyDataManager uiThreadDataManager, IDateTimeCalculationService dateTimeCalculationService)
        {
            _uiThreadDataManager = uiThreadDataManager;
            _dateTimeCalculationService = dateTimeCalculationService;
        }

        public double SnapPriceIfNeeded(double price, DateTime dateTime, double priceMagneticAreaRadius)
        {
            var index = _dateTimeCalculationService.GetIndexByInterpolatedOpenTime(dateTime);

            // No bar index leaves the price unchanged.
            if (index == null)
                return price;

            var close = _uiThreadDataManager.Close[index.Value];
            var low = _uiThreadDataManager.Low[index.Value];
            var high = _uiThreadDataManager.High[index.Value];
            var open = _uiThreadDataManager.Open[index.Value];

            var closeDifference = Math.Abs(price - close);
            var lowDifference = Math.Abs(price - low);
            var highDifference = Math.Abs(price - high);
            var openDifference = Math.Abs(price - open);

            // Example: price 101.2 with open 100, high 101.5, low 99.5 and close 101 gives
            // differences of 1.2, 0.3, 1.7 and 0.2. The minimum, 0.2, belongs to the close, so
            // with radius 0.5 the result is 101.
            var minDifference = new[] { closeDifference, lowDifference, highDifference, openDifference }.Min();

            // Checks run close, low, high, then open, so on a tie the earlier value wins. A value
            // is returned only if it is nearest, within the radius and not NaN.
            if (closeDifference == minDifference && closeDifference <= priceMagneticAreaRadius)
            {
                if (!double.IsNaN(close))
                    return close;
            }

            if (lowDifference == minDifference && lowDifference <= priceMagneticAreaRadius)
            {
                if (!double.IsNaN(low))
                    return low;
            }

            if (highDifference == minDifference && highDifference <= priceMagneticAreaRadius)
            {
                if (!double.IsNaN(high))
                    return high;
            }

            if (openDifference == minDifference && openDifference <= priceMagneticAreaRadius)
            {
                if (!double.IsNaN(open))
                    return open;
            }

            return price;
        }
    }
}
