using Common.Domain.Connection;

using Core.Container.Attributes;

namespace Common.Infrastructure.Connection.Ping
{
    [Export(InstanceKind.Single, typeof(IPingSpeedCalculator))]
    public class PingSpeedCalculator : IPingSpeedCalculator
    {
        /// <summary>
        /// Thresholds are in milliseconds of excess over the good ping; comparisons are inclusive.
        /// </summary>
        private const int ExcelentPingDifference = 20; // ping is very good (lower or equal than good ping + 20 msecs)
        private const int GoodPingDifference = 200;  // ping should be good (lower or equal than good ping + 200 msecs)
        private const int LowPingDifference = 1000; // ping not so good (lower or equal than good ping + 1000 msecs)
        /// <summary>
        /// Weight of the newest sample in the exponential moving average.
        /// </summary>
        private const double AlphaAvg = 0.2;
        public PingSpeed CalculateSpeed(double currentPing, double goodPing)
        {
            var pingDelta = currentPing - goodPing;
            return CalculateSpeed(pingDelta);
        }

        public PingSpeed CalculateSpeed(double pingDeltaInMilliseconds)
        {
            // A negative delta (faster than the good ping) counts as Excellent.
            if (pingDeltaInMilliseconds <= ExcelentPingDifference)
            {
                return PingSpeed.Excelent;
            }
            if (pingDeltaInMilliseconds <= GoodPingDifference)
            {
                return PingSpeed.Good;
            }
            if (pingDeltaInMilliseconds <= LowPingDifference)
            {
                return PingSpeed.Moderate;
            }
            return PingSpeed.Low;
        }

        public double CalculateAverage(double? currentAverage, double newPing)
        {
            // A null average means no history yet, so the first sample becomes the average
            // unchanged.
            if (currentAverage != null)
            {
                var avgOld = currentAverage*(1 - AlphaAvg);
                var avgNew = newPing*AlphaAvg;
                // Result is truncated to a whole number: old 100, new 200 gives 80 + 40 = 120; old
                // 101, new 0 gives 80.8, returned as 80.
                return (int) (avgOld + avgNew);
            }

            return newPing;
        }
    }
}
