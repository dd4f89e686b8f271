/*
 * Represents a range chart period as an integer height and gathers static helpers for it. The
 * extensions compare two range periods, build names, and turn the height into a price distance
 * through a symbol's pip size. The date and duplicate helpers take plain DateTime or int arguments
 * and never read the height.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Common.Domain.Symbols;
using Common.Domain.TrendBars;

namespace Common.Domain.ChartFrames
{
	public class RangeFramePeriod : ChartFramePeriodGeneric<int>
	{
		public RangeFramePeriod(int value)
			: base(value)
		{
		}

		/// <summary>
		/// Base equality also compares this type, so a range period and a renko period with the
		/// same height are not equal.
		/// </summary>
		public override ChartFramePeriodType FramePeriodType
		{
			get { return ChartFramePeriodType.RangeFrame; }
		}
	}

	public static class RangeFramePeriodExtensions
	{
		public static double CountIn(this RangeFramePeriod firstFramePeriod, RangeFramePeriod secondFramePeriod)
		{
			// Second height over first as a double: 10 and 30 give 3.0, and a zero first height
			// gives infinity or NaN rather than an exception.
			return secondFramePeriod.Value / (double)firstFramePeriod.Value;
		}

		public static string ToShortName(this RangeFramePeriod rangeFramePeriod)
		{
			// This short name is also the cache and icon name; a height of 10 gives "Ra", a
			// zero-width space, then "10".
			return string.Format("Ra\u200B{0}", rangeFramePeriod.Value);
		}

		public static string ToCacheName(this RangeFramePeriod rangeFramePeriod)
		{
			return rangeFramePeriod.ToShortName();
		}

		internal static double GetBarFractionalCount(TimeSpan timeSpan)
		{
			return timeSpan.TotalSeconds;
		}

		public static bool IsZoomingOut(this RangeFramePeriod rangeFramePeriod, ChartFramePeriod newFramePeriod)
		{
			// True whenever the new period is not a range period; equal heights give false here
			// and in IsZoomingIn.
			return newFramePeriod.FramePeriodType != ChartFramePeriodType.RangeFrame ||
				rangeFramePeriod.Value < newFramePeriod.ToRangeFramePeriod().Value;
		}

		public static bool IsZoomingIn(
			this RangeFramePeriod rangeFramePeriod, ChartFramePeriod newFramePeriod)
		{
			return newFramePeriod.FramePeriodType != ChartFramePeriodType.RangeFrame ||
					rangeFramePeriod.Value > newFramePeriod.ToRangeFramePeriod().Value;
		}

		public static TimeSpan ToLoadingTimeSpan()
		{
			return 10000.Hours();
		}

		public static TimeSpan GetDateDeltaForDuplicate(int time)
		{
			return TimeSpan.FromSeconds(5 * time);
		}

		public static TimeSpan GetDateDeltaForVerticalDuplicate(int time)
		{
			return TimeSpan.FromSeconds(5 * time);
		}

		public static DateTime AddToDateByNYRegardlessInvalidTime(
			this RangeFramePeriod firstFramePeriod,
			DateTime date,
			int count,
			TimeZoneInfo sourceTimeZone)
		{
			return firstFramePeriod.AddToDate(date, count, sourceTimeZone);
		}

		public static DateTime AddToDateRegardlessIsTimeInvalid(DateTime date, int count)
		{
			return date.AddMilliseconds(count);
		}

		public static DateTime CutToOpenByNewYorkRegardlessIsInvalidTime(DateTime date)
		{
			// Drops seconds and smaller parts and keeps Kind, so 14:37:52 becomes 14:37:00, with
			// no time-zone conversion.
			return
				new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0, date.Kind);
		}

		public static string ToIconName(this RangeFramePeriod rangeFramePeriod)
		{
			return rangeFramePeriod.ToShortName();
		}

		public static decimal ToPriceHeight(this RangeFramePeriod rangeFramePeriod, ISymbol symbol)
		{
			return rangeFramePeriod.Value * symbol.DigitsInfo.PipSize;
		}
	}
}
