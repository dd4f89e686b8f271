/*
 * Averages the most recent latency values after trimming the highest and lowest values from the
 * sorted window.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Domain.Latency
{
    [Export(InstanceKind.PerDependency, typeof(IAverageLatencyCalculator))]
    public class AverageLatencyCalculator : IAverageLatencyCalculator
    {
        private const double SkipPercentage = 0.3;
        private readonly int _countTakenIntoAccount;

        public AverageLatencyCalculator(int countTakenIntoAccount)
        {
            _countTakenIntoAccount = countTakenIntoAccount;
        }

        public double GetAverage(IEnumerable<double> values)
        {
            var count = values.Count();

            var countTakenIntoAccount = count >= _countTakenIntoAccount
                ? _countTakenIntoAccount
                : count;

            // With a limit of 10 and 15 values, the window holds the last 10 values, countSkip is
            // (int)3.0 = 3, and the 4 middle values are averaged. Fewer than 4 values skip
            // nothing. No values leave Average with an empty sequence, which throws.
            var countSkip = (int)(SkipPercentage * countTakenIntoAccount);

            var countTake = countTakenIntoAccount - 2 * countSkip;

            return values
                .Skip(count - countTakenIntoAccount)
                .OrderBy(ping => ping)
                .Skip(countSkip)
                .Take(countTake)
                .Average();
        }
    }
}
