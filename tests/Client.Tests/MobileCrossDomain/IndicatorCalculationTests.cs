/*
 * Drives two indicators index by index over short hand-built series and compares their outputs
 * with values worked out by hand. The first is a relative strength index over a two-period window.
 * The second is Bollinger bands over an eight-value window with a simple moving average.
 */
using Common.Indicators;
using Mobile.CrossDomain.MarketApi.IndicatorSeries;
using Xunit;

namespace Client.Tests.MobileCrossDomain
{
    public class IndicatorCalculationTests
    {
        /// <summary>
        /// Fills a fresh series from index 0, so values[i] becomes the bar at index i.
        /// </summary>
        private static SmallOutgoingIndicatorSeries Series(params double[] values)
        {
            var series = new SmallOutgoingIndicatorSeries();
            for (var i = 0; i < values.Length; i++)
            {
                series[i] = values[i];
            }

            return series;
        }

        [Fact]
        public void RelativeStrengthIndex_UsesWilderSmoothingSeededWithTheFirstFullWindow()
        {
            // Changes 1, 1, -1, 2: the first window (gains 1, 1; losses 0, 0) gives 100, then
            // gain 1 -> 0.5, loss 0 -> 0.5 gives 50, then gain 0.5 -> 1.25, loss 0.5 -> 0.25 gives
            // 100 - 100 / 6.
            var result = new SmallOutgoingIndicatorSeries();
            var rsi = new RelativeStrengthIndexIndicator { Source = Series(1, 2, 3, 2, 4), Periods = 2, Result = result };

            // Every index from 0 is calculated in order, because each smoothed average is derived
            // from the one before it.
            for (var index = 0; index < 5; index++)
            {
                rsi.Calculate(index);
            }

            // Two periods need two price changes, which take three bars, so indexes 0 and 1 have
            // no value yet.
            Assert.True(double.IsNaN(result[0]));
            Assert.True(double.IsNaN(result[1]));
            Assert.Equal(100, result[2], 10);
            Assert.Equal(50, result[3], 10);
            Assert.Equal(100 - 100 / 6.0, result[4], 10);
        }

        [Fact]
        public void BollingerBands_AreStandardDeviationsAroundTheAverage_OnceTheWindowIsFull()
        {
            var main = new SmallOutgoingIndicatorSeries();
            var top = new SmallOutgoingIndicatorSeries();
            var bottom = new SmallOutgoingIndicatorSeries();
            // Periods equals the series length, so only the last bar, index 7, has a full window.
            var bands = new BollingerBandsIndicator
            {
                Source = Series(2, 4, 4, 4, 5, 5, 7, 9),
                Periods = 8,
                StandardDeviations = 2,
                MaType = dorlaTor.API.MovingAverageType.Simple,
                Main = main,
                Top = top,
                Bottom = bottom
            };

            for (var index = 0; index < 8; index++)
            {
                bands.Calculate(index);
            }

            // Mean 5, population deviation 2.
            Assert.True(double.IsNaN(main[6]));
            Assert.Equal(5, main[7], 10);
            // The top band is 5 + 2 × 2 = 9 and the bottom is 5 − 2 × 2 = 1; a sample deviation
            // with divisor 7 would give about 2.14 and miss both.
            Assert.Equal(9, top[7], 10);
            Assert.Equal(1, bottom[7], 10);
        }
    }
}
