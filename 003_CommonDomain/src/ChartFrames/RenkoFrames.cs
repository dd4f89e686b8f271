/*
 * Represents a renko chart period as an integer brick height, with static helpers for it. The
 * extensions compare renko periods, produce names and convert the height to a price distance by
 * the symbol's pip size, while the date and duplicate helpers work from their arguments alone.
 */
using System;
using Core.Framework.Extension.Extensions;
using Common.Domain.Symbols;
using Common.Domain.TrendBars;

namespace Common.Domain.ChartFrames
{
	public class RenkoFramePeriod : ChartFramePeriodGeneric<int>
	{
		public RenkoFramePeriod(int value)
			: base(value)
		{
		}

		/// <summary>
		/// Because base equality checks this type too, a renko period never equals a range period
		/// that holds the same value.
		/// </summary>
		public override ChartFramePeriodType FramePeriodType
		{
			get { return ChartFramePeriodType.RenkoFrame; }
		}
	}

	public static class RenkoFramePeriodExtensions
	{
		public static double CountIn(this RenkoFramePeriod firstFramePeriod, RenkoFramePeriod secondFramePeriod)
		{
			// Double division: heights 5 and 20 give 4.0, and a zero first height gives infinity
			// or NaN instead of throwing.
			return secondFramePeriod.Value / (double)firstFramePeriod.Value;
		}

		public static string ToShortName(this RenkoFramePeriod renkoFramePeriod)
		{
			return string.Format("Re\u200B{0}", renkoFramePeriod.Value);
		}

		public static string ToCacheName(this RenkoFramePeriod renkoFramePeriod)
		{
			return renkoFramePeriod.ToShortName();
		}

		internal static double GetBarFractionalCount(TimeSpan timeSpan)
		{
			return timeSpan.TotalSeconds;
		}

		public static bool IsZoomingOut(this RenkoFramePeriod renkoFramePeriod, ChartFramePeriod newFramePeriod)
		{
			// Any switch to a non-renko period counts as zooming out, and IsZoomingIn treats such
			// a switch the same way.
			return newFramePeriod.FramePeriodType != ChartFramePeriodType.RenkoFrame ||
				renkoFramePeriod.Value < newFramePeriod.ToRenkoFramePeriod().Value;
		}

		public static bool IsZoomingIn(
			this RenkoFramePeriod renkoFramePeriod, ChartFramePeriod newFramePeriod)
		{
			return newFramePeriod.FramePeriodType != ChartFramePeriodType.RenkoFrame ||
					renkoFramePeriod.Value > newFramePeriod.ToRenkoFramePeriod().Value;
		}

		public static TimeSpan ToLoadingTimeSpan()
		{
			return 10000.Hours();
		}

		public static TimeSpan GetDateDeltaForDuplicate(int time)
		{
			// Five seconds per unit, so 3 gives 15 seconds; the vertical variant below computes
			// the same value.
			return TimeSpan.FromSeconds(5 * time);
		}

		public static TimeSpan GetDateDeltaForVerticalDuplicate(int time)
		{
			return TimeSpan.FromSeconds(5 * time);
		}

		public static DateTime AddToDateByNYRegardlessInvalidTime(
			this RenkoFramePeriod firstFramePeriod,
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
			return
				new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0, date.Kind);
		}

		public static string ToIconName(this RenkoFramePeriod renkoFramePeriod)
		{
			return renkoFramePeriod.ToShortName();
		}

		public static decimal ToPriceHeight(this RenkoFramePeriod renkoFramePeriod, ISymbol symbol)
		{
			// A height of 10 with a pip size of 0.0001 gives 0.0010.
			return renkoFramePeriod.Value * symbol.DigitsInfo.PipSize;
		}
	}
}
