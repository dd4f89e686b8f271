/*
 * Builds one of the moving-average indicators named by MovingAverageType so that other indicators
 * can run it internally. The new indicator writes into a fresh CalculationSeries, and the
 * indicator and series come back together in an InnerIndicator. Callers in these files create
 * these on their first Calculate call and then call the wrapper's Calculate for every index. They
 * can also chain another average onto its Result series.
 */
using System;
using dorlaTor.API;

namespace Common.Indicators
{
    internal static class MovingAverages
    {
        /// <summary>
        /// The moving average of the given type over the source, to run inside another indicator.
        /// VIDYA uses an r2Scale of 0.65, as the accessor does.
        /// </summary>
        public static InnerIndicator Create(MovingAverageType maType, DataSeries source, int periods)
        {
            // Each call gets its own output series, so two averages built from the same arguments
            // never share results.
            var result = new CalculationSeries();
            Indicator indicator;
            switch (maType)
            {
                case MovingAverageType.Simple:
                    indicator = new SimpleMovingAverageIndicator { Source = source, Periods = periods, Result = result };
                    break;
                case MovingAverageType.Exponential:
                    indicator = new ExponentialMovingAverageIndicator { Source = source, Periods = periods, Result = result };
                    break;
                case MovingAverageType.Weighted:
                    indicator = new WeightedMovingAverageIndicator { Source = source, Periods = periods, Result = result };
                    break;
                case MovingAverageType.Triangular:
                    indicator = new TriangularMovingAverageIndicator { Source = source, Periods = periods, Result = result };
                    break;
                case MovingAverageType.TimeSeries:
                    indicator = new TimeSeriesMovingAverageIndicator { Source = source, Periods = periods, Result = result };
                    break;
                case MovingAverageType.VIDYA:
                    indicator = new VidyaIndicator { Source = source, Periods = periods, R2Scale = 0.65, Result = result };
                    break;
                case MovingAverageType.WilderSmoothing:
                    indicator = new WellesWilderSmoothingIndicator { Source = source, Periods = periods, Result = result };
                    break;
                case MovingAverageType.Hull:
                    indicator = new HullMovingAverageIndicator { Source = source, Periods = periods, Result = result };
                    break;
                // Any MovingAverageType value without a case here, including a cast from an
                // undefined number, throws instead of leaving the indicator unassigned.
                default:
                    throw new ArgumentException("Unknown MA Type");
            }

            // The indicator and the wrapper hold the same series object, so the values the
            // indicator writes are what the wrapper exposes as Result.
            return new InnerIndicator(indicator, result);
        }
    }
}
