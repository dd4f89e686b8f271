/*
 * Grows an optional DateTimeKey range so that it covers new keys, starting from a one-point range
 * when there is none yet.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.TrendBars;

namespace Mobile.AlgoModel.Extensions
{
	public static class NullableDateTimeWithIndexRangeExtensions
	{
		public static DateTimeKeyRange? Add(this DateTimeKeyRange? dateTimeRange, DateTimeKey dateTime)
		{
			if (dateTimeRange == null)
			{
				return new DateTimeKeyRange(dateTime, dateTime);
			}

			DateTimeKey @from = dateTimeRange.Value.From;
			DateTimeKey to = dateTimeRange.Value.To;

			if (dateTime > to)
			{
				return new DateTimeKeyRange(@from, dateTime);
			}
			if (dateTime < @from)
			{
				return new DateTimeKeyRange(dateTime, to);
			}

			return dateTimeRange;
		}

		public static DateTimeKeyRange? Add(this DateTimeKeyRange? dateTimeRange, IEnumerable<DateTimeKey> dateTimes)
		{
			// Only the first and last keys are applied, so the keys must be ascending: 09:00,
			// 10:00, 11:00 on no range gives 09:00 to 09:00, then 09:00 to 11:00.
			if (!dateTimes.Any())
			{
				return dateTimeRange;
			}

			DateTimeKey firstDateTime = dateTimes.First();
			DateTimeKey lastDateTime = dateTimes.Last();

			return Add(Add(dateTimeRange, firstDateTime), lastDateTime);
		}
	}
}
