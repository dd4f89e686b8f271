/*
 * Maps UTC times onto a grid of trading bars that repeats every week, and maps bar numbers back to
 * times. CreateWeekIndex builds the sorted open offsets inside one week, keeping only frames that
 * overlap a trading interval. BarIndexGlobal multiplies the whole weeks since a shifted zero date
 * by the bar count per week, then adds the bar's position inside its week. BarDateGlobal reverses
 * that calculation. Every offset is measured from DateTime.MinValue shifted by 7 hours plus the
 * New York UTC offset, so both directions must get the same offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Domain.Extensions
{
	public static class ExtrapolationBarsExtensions
	{
        /// <summary>
        /// 604,800,000 ms is exactly 7 days, expressed in ticks.
        /// </summary>
        private const long WeekTicks = 604800000L * TimeSpan.TicksPerMillisecond;

		public static TimeSpan ToGlobalStartTrading(this DateTime utc, TimeSpan newYorkUtcOffset)
		{
			return utc - DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc) + StartTradingZeroOffset(newYorkUtcOffset);
		}

		public static DateTime FromGlobalStartTrading(this TimeSpan alignmentDateUtcTicks, TimeSpan newYorkUtcOffset)
		{
			var utc = DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc) + (alignmentDateUtcTicks - StartTradingZeroOffset(newYorkUtcOffset));
			return utc;
		}

		private static TimeSpan StartTradingZeroOffset(TimeSpan newYorkUtcOffset)
		{
			return TimeSpan.FromHours(7) + newYorkUtcOffset;
		}

		/// <summary>
		/// Example: with 5 bars per week, a time 3 weeks past zero that falls in the bar at index 2
		/// gives 3 * 5 + 2 = 17. The checked context throws OverflowException and does not wrap.
		/// </summary>
		public static long BarIndexGlobal(this List<TimeSpan> weekIndex, DateTime utc, TimeSpan newYorkUtcOffset)
		{
			long ticksFromZeroDate = utc.ToGlobalStartTrading(newYorkUtcOffset).Ticks;
			long weekIndexZeroDate = ticksFromZeroDate / WeekTicks;
			long ticksOfWeekOffsetZeroDate = ticksFromZeroDate % WeekTicks;
			return checked(weekIndexZeroDate * weekIndex.Count + weekIndex.BarIndexInWeek(TimeSpan.FromTicks(ticksOfWeekOffsetZeroDate)));
		}

		/// <summary>
		/// Inverse of BarIndexGlobal: index 17 with 5 bars gives week 3 and bar 2, so the result is
		/// 3 weeks plus weekIndex[2]. That is the bar's open time, not the exact time that was
		/// mapped in.
		/// </summary>
		public static DateTime BarDateGlobal(this List<TimeSpan> weekIndex, long barGlobalIndex, TimeSpan newYorkUtcOffset)
		{
			var weeksNumber = barGlobalIndex / weekIndex.Count;
			var barIndexInWeek = checked((int) (barGlobalIndex % weekIndex.Count));
			var week = checked(WeekTicks * weeksNumber);
			var ticksPerBar = weekIndex[barIndexInWeek].Ticks;
			var ticksMerged = checked(week + ticksPerBar);
			return TimeSpan.FromTicks(ticksMerged).FromGlobalStartTrading(newYorkUtcOffset);
		}

		/// <summary>
		/// BinarySearch needs weekIndex in ascending order, which CreateWeekIndex produces. On a
		/// miss, ~search is the insertion point, and minus 1 picks the bar that opened just before.
		/// With bars at 0h, 1h and 2h, a time of 1.5h gives 2 - 1 = 1. A time before the first bar
		/// gives -1.
		/// </summary>
		private static long BarIndexInWeek(this List<TimeSpan> weekIndex, TimeSpan dateInWeek)
		{
			int search = weekIndex.BinarySearch(dateInWeek);
			if (search >= 0)
			{
				return search;
			}
			return checked((~search) - 1);
		}

		/// <summary>
		/// Walks the week from zero in steps of frameTimeSpan, which must be positive for the loop
		/// to advance. It keeps each open time whose frame overlaps a bounded interval. For
		/// example, with 1h frames and an interval from 2:30 to 4:00, it keeps 2h and 3h.
		/// </summary>
		public static List<TimeSpan> CreateWeekIndex(this ICollection<TimeSpanInterval> tradingIntervals, TimeSpan newYorkUtcOffset, TimeSpan timeTableUtcOffset, TimeSpan frameTimeSpan)
		{
			// boundedIntervals - init, when tradingIntervals is empty, or correct intervals for our case
			var boundedIntervals = tradingIntervals.TradingWeek(timeTableUtcOffset, newYorkUtcOffset).ToList();

			List<TimeSpan> weekIndex = new List<TimeSpan>();
			var tradingWeekTimeSpan = TimeSpan.FromTicks(WeekTicks);
			var openTime = TimeSpan.Zero;

			// Filter definitely trading time
			while (openTime < tradingWeekTimeSpan)
			{
				// Strict comparisons: an interval that ends exactly at openTime, or starts exactly
				// at the frame end, does not make the frame trading.
				var isOpenTimeInsideTrading = boundedIntervals.Any(interval => interval.End > openTime && interval.Start < openTime + frameTimeSpan);
				if (isOpenTimeInsideTrading)
				{
					weekIndex.Add(openTime);
				}
				openTime = openTime + frameTimeSpan;
			}

			return weekIndex;
		}

		/// <summary>
		///     Naive implementation intersects date by zero date.
		///     Returns intervals in one week from zero date
		/// </summary>
		private static IEnumerable<TimeSpanInterval> TradingWeek(this ICollection<TimeSpanInterval> tradingIntervals, TimeSpan timeTableUtcOffset, TimeSpan newYorkUtcOffset)
		{
			// With no intervals, the whole week counts as trading.
			if (tradingIntervals.Count == 0)
			{
				return new[] { new TimeSpanInterval(TimeSpan.Zero, TimeSpan.FromTicks(WeekTicks)) };
			}
			// Shifts timetable intervals into the grid's week by removing the timetable's UTC
			// offset and the 17h New York correction.
			var newYorkTimeZoneCorrection = TimeSpan.FromHours(17) - newYorkUtcOffset;
			var offsetTradingWeek = -timeTableUtcOffset - newYorkTimeZoneCorrection;
			return OffsetTradingWeek(tradingIntervals, offsetTradingWeek);
		}

		/// <summary>
		/// Also clips copies shifted one week back and one week forward into [0, 7 days]. This way,
		/// intervals that cross the week edge after the offset still cover the start or end of the
		/// week.
		/// </summary>
		public static IEnumerable<TimeSpanInterval> OffsetTradingWeek(this ICollection<TimeSpanInterval> tradingIntervals, TimeSpan offsetTradingWeek)
		{
			var previousWeek = IntersectTradingIntervalsWithWeek(tradingIntervals, offsetTradingWeek - TimeSpan.FromDays(7));
			var currentWeek = IntersectTradingIntervalsWithWeek(tradingIntervals, offsetTradingWeek);
			var nextWeek = IntersectTradingIntervalsWithWeek(tradingIntervals, offsetTradingWeek + TimeSpan.FromDays(7));
			return previousWeek.Concat(currentWeek).Concat(nextWeek).ToList();
		}

		/// <summary>
		/// Intervals that clamp to nothing, because start is not before end, are dropped.
		/// </summary>
		private static IEnumerable<TimeSpanInterval> IntersectTradingIntervalsWithWeek(IEnumerable<TimeSpanInterval> tradingIntervals, TimeSpan offset)
		{
			return
				tradingIntervals
				.Select(tradeInterval => new
				{
					tradeInterval,
					start = tradeInterval.Start.BoundWeek(offset),
				})
				.Select(a => new
				{
					a,
					end = a.tradeInterval.End.BoundWeek(offset)
				})
				.Where(a => a.a.start < a.end)
				.Select(a => new TimeSpanInterval(a.a.start, a.end));
		}

		/// <summary>
		/// Clamps to [0, 7 days]: -2h gives 0, and 7 days plus 3h gives 7 days.
		/// </summary>
		private static TimeSpan BoundWeek(this TimeSpan value, TimeSpan offset)
		{
			var boundedValue = value + offset;
            if (boundedValue < TimeSpan.Zero)
                return TimeSpan.Zero;

            var maxWeekTime = TimeSpan.FromDays(7);
            if(boundedValue > maxWeekTime)
                return maxWeekTime;

            return boundedValue;
		}
	}
}
