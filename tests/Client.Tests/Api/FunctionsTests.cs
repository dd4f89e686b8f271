/*
 * Checks the series helpers of dorlaTor.API on fixed arrays: crossing checks against another
 * series or a constant, and window functions over the most recent values. Series is a minimal
 * DataSeries over a double array, where the last element is the newest value.
 */
using System.Collections;
using System.Collections.Generic;
using dorlaTor.API;
using Xunit;

namespace Client.Tests.Api
{
    public class FunctionsTests
    {
        private sealed class Series : DataSeries
        {
            private readonly double[] _values;

            public Series(params double[] values) => _values = values;

            public double this[int index] => _values[index];

            public int Count => _values.Length;

            public IEnumerator<double> GetEnumerator() => ((IEnumerable<double>)_values).GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        [Fact]
        public void HasCrossed_NeedsTheLaterBarStrictlyPastTheOtherSeries()
        {
            var fast = new Series(1, 2, 3, 5);
            var slow = new Series(3, 3, 3, 3);

            // 3 -> 5 against 3: on the line, then above.
            Assert.True(fast.HasCrossedAbove(slow, 0));
            // fast never goes from above slow to below it, so no crossing below is found.
            Assert.False(fast.HasCrossedBelow(slow, 2));
            // Ending on the line is not a cross.
            Assert.False(new Series(1, 3).HasCrossedAbove(3.0, 0));
            // 4 then 2 against 3 goes from above to strictly below, which is a cross.
            Assert.True(new Series(4, 2).HasCrossedBelow(3.0, 0));
        }

        [Fact]
        public void WindowFunctions_UseOnlyTheLastPeriodValues()
        {
            var series = new Series(9, 1, 4, 2, 4);

            // The last three values 4, 2, 4 give 4; the 9 at the start is outside the window.
            Assert.Equal(4, series.Maximum(3));
            // The last four values 1, 4, 2, 4 give 1.
            Assert.Equal(1, series.Minimum(4));
            // The last two values give 2 + 4 = 6; an empty window gives NaN, not zero.
            Assert.Equal(6, series.Sum(2));
            Assert.True(double.IsNaN(series.Sum(0)));
            // The last value, 4, is above the one before it, 2, so the series is rising and not
            // falling.
            Assert.True(series.IsRising());
            Assert.False(series.IsFalling());
        }
    }
}
