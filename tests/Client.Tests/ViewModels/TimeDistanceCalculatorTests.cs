/*
 * Checks that TimeDistanceCalculator.Calculate splits a span into calendar years, months, days,
 * hours, minutes and seconds, and that it throws when the end comes before the start.
 */
using System;
using Common.ViewModels.ValueSources.Orders;
using Xunit;

namespace Client.Tests.ViewModels
{
    public class TimeDistanceCalculatorTests
    {
        [Fact]
        public void Calculate_SplitsIntoCalendarYearsMonthsAndTheRest()
        {
            var calculator = new TimeDistanceCalculator();

            // Trace: 2023-01-10 08:00 to 2024-01-10 is 1 year, to 2024-03-10 is 2 months, to
            // 2024-03-13 is 3 days, and 12:05:06 less 08:00 leaves 4 h 5 min 6 s.
            Assert.Equal(new TimeDistance(1, 2, 3, 4, 5, 6),
                calculator.Calculate(new DateTime(2023, 1, 10, 8, 0, 0), new DateTime(2024, 3, 13, 12, 5, 6)));
            // A span of exactly two months is two whole months, not one month and 31 days.
            Assert.Equal(new TimeDistance(0, 2, 0, 0, 0, 0),
                calculator.Calculate(new DateTime(2024, 1, 10), new DateTime(2024, 3, 10)));
            // Same dates as above with start and end swapped, so the end is earlier.
            Assert.Throws<InvalidOperationException>(() => calculator.Calculate(new DateTime(2024, 3, 10), new DateTime(2024, 1, 10)));
        }
    }
}
