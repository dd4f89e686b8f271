/*
 * Grows a nullable date-time range so that it covers one more time or a batch of times.
 */
using System;
using System.Linq;
using Core.Framework.Extension.DateTimeRange;

namespace Mobile.AlgoModel.Extensions {
    public static class NullableDateTimeRangeExtensions {
        public static DateTimeRange? Add(this DateTimeRange? dateTimeRange, DateTime dateTime) {
            // A missing range becomes the zero-length range from dateTime to dateTime.
            if (!dateTimeRange.HasValue) {
                return new DateTimeRange(dateTime, dateTime);
            }
            var from = dateTimeRange.Value.From;
            var to = dateTimeRange.Value.To;
            if (dateTime > to) {
                return new DateTimeRange(from, dateTime);
            }
            if (dateTime < from) {
                return new DateTimeRange(dateTime, to);
            }

            // A time already inside From..To, bounds included, leaves the range unchanged.
            return dateTimeRange;
        }

        public static DateTimeRange? Add(this DateTimeRange? dateTimeRange, DateTime[] dateTimes) {
            if (dateTimes.Length == 0) {
                return dateTimeRange;
            }
            // The first element is taken as the earliest and the last as the latest, so the array
            // is expected in ascending order; inner elements are not examined. Example: null plus
            // [10:00, 12:00] becomes 10:00..10:00, then 10:00..12:00.
            var minTime = dateTimes[0];
            var maxTime = dateTimes[dateTimes.Length - 1];
            return dateTimeRange
                .Add(minTime)
                .Add(maxTime);
        }
    }
}
