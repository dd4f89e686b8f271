/*
 * Wraps a tick-bar volume as a chart period and supplies its helpers, most of them driven by one
 * static table from each supported volume to a short name and a tick count. Short names, tick
 * counts, lookup by name or count, ratios and the loading span all read that table, so a volume
 * missing from it either logs an error and yields an empty name or throws. The zoom checks, date
 * rounding and duplicate deltas do not use the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Common.Domain.Symbols;
using Common.Domain.TickCharts;
using Common.Domain.TrendBars;

namespace Common.Domain.ChartFrames
{
	public class TickFramePeriod : ChartFramePeriodGeneric<TickBarVolume>
	{
		internal TickFramePeriod(TickBarVolume tickBarVolume)
			: base(tickBarVolume)
		{
		}

		public override ChartFramePeriodType FramePeriodType
		{
			get { return ChartFramePeriodType.TickFrame; }
		}
	}

	public static class TickFramePeriodExtensions
	{
		/// <summary>
		/// Lazy, so the logger is created only when ToShortName first fails a lookup.
		/// </summary>
		private static readonly Lazy<ILogger> _logger = new Lazy<ILogger>(() => LoggerFactory.GetClassLogger("TickFramePeriodExtensions"));

		/// <summary>
		/// 27 entries; each short name is "t" plus its tick count, and names and counts are each
		/// unique, so FromShortName and GetByTickCount find at most one match.
		/// </summary>
		private static readonly Dictionary<TickBarVolume, TickFramePeriodInfo> _tickFramePeriodInfos =
			new Dictionary<TickBarVolume, TickFramePeriodInfo>()
			{
				{ TickBarVolume.T1, new TickFramePeriodInfo("t1", 1) },
				{ TickBarVolume.T2, new TickFramePeriodInfo("t2", 2) },
				{ TickBarVolume.T3, new TickFramePeriodInfo("t3", 3) },
				{ TickBarVolume.T4, new TickFramePeriodInfo("t4", 4) },
				{ TickBarVolume.T5, new TickFramePeriodInfo("t5", 5) },
				{ TickBarVolume.T6, new TickFramePeriodInfo("t6", 6) },
				{ TickBarVolume.T7, new TickFramePeriodInfo("t7", 7) },
				{ TickBarVolume.T8, new TickFramePeriodInfo("t8", 8) },
				{ TickBarVolume.T9, new TickFramePeriodInfo("t9", 9) },
				{ TickBarVolume.T10, new TickFramePeriodInfo("t10", 10) },
				{ TickBarVolume.T15, new TickFramePeriodInfo("t15", 15) },
				{ TickBarVolume.T20, new TickFramePeriodInfo("t20", 20) },
				{ TickBarVolume.T25, new TickFramePeriodInfo("t25", 25) },
				{ TickBarVolume.T30, new TickFramePeriodInfo("t30", 30) },
				{ TickBarVolume.T40, new TickFramePeriodInfo("t40", 40) },
				{ TickBarVolume.T50, new TickFramePeriodInfo("t50", 50) },
				{ TickBarVolume.T60, new TickFramePeriodInfo("t60", 60) },
				{ TickBarVolume.T80, new TickFramePeriodInfo("t80", 80) },
				{ TickBarVolume.T90, new TickFramePeriodInfo("t90", 90) },
				{ TickBarVolume.T100, new TickFramePeriodInfo("t100", 100) },
				{ TickBarVolume.T150, new TickFramePeriodInfo("t150", 150) },
				{ TickBarVolume.T200, new TickFramePeriodInfo("t200", 200) },
				{ TickBarVolume.T250, new TickFramePeriodInfo("t250", 250) },
				{ TickBarVolume.T300, new TickFramePeriodInfo("t300", 300) },
				{ TickBarVolume.T500, new TickFramePeriodInfo("t500", 500) },
				{ TickBarVolume.T750, new TickFramePeriodInfo("t750", 750) },
				{ TickBarVolume.T1000, new TickFramePeriodInfo("t1000", 1000) }
			};

		public static string ToShortName(this TickFramePeriod tickFramePeriod)
		{
			TickFramePeriodInfo tickFramePeriodInfo;
			if (_tickFramePeriodInfos.TryGetValue(tickFramePeriod.Value, out tickFramePeriodInfo))
				return tickFramePeriodInfo.ShortName;

			// Unlike GetTickCount, a missing volume does not throw here: the error is logged and
			// callers receive an empty string, which also becomes the icon name.
			_logger.Value.Error(string.Format("CA-1375: {0} tickbar volume was not found in the dictionary.", tickFramePeriod.Value));
			return String.Empty;
		}

		public static string ToIconName(this TickFramePeriod tickFramePeriod)
		{
			return tickFramePeriod.ToShortName();
		}

		public static string ToCacheName(this TickFramePeriod tickFramePeriod)
		{
			// Cache names come from the volume's own formatting rather than the table, so they
			// need no table entry.
			return tickFramePeriod.Value.ToString("G");
		}

		/// <summary>
		/// Exact, case-sensitive comparison: "t5" returns the T5 period, while "T5" or an unknown
		/// name returns null.
		/// </summary>
		public static ChartFramePeriod FromShortName(string shortName)
		{
			var tickBarVolumes = (from x in _tickFramePeriodInfos
								  where x.Value.ShortName == shortName
								  select x.Key).ToArray();

			if (tickBarVolumes.Length == 0)
				return null;

			return ChartFramePeriod.FromTickBarVolume(tickBarVolumes[0]);
		}

		public static double GetBarFractionalCount(TimeSpan timeSpan)
		{
			return timeSpan.TotalSeconds;
		}

		public static bool IsZoomingOut(this TickFramePeriod tickFramePeriod, ChartFramePeriod newFramePeriod)
		{
			// Any non-tick period counts as zooming out, and also as zooming in below; equal
			// volumes give false for both, and the comparison uses the volume's own ordering.
			return newFramePeriod.FramePeriodType != ChartFramePeriodType.TickFrame ||
				tickFramePeriod.Value < newFramePeriod.ToTickFramePeriod().Value;
		}

		public static bool IsZoomingIn(this TickFramePeriod tickFramePeriod, ChartFramePeriod newFramePeriod)
		{
			return newFramePeriod.FramePeriodType != ChartFramePeriodType.TickFrame ||
				tickFramePeriod.Value > newFramePeriod.ToTickFramePeriod().Value;
		}

		/// <summary>
		/// With the largest table count of 1000, this passes 2 * 3 * 1000 = 6000 to Hours().
		/// </summary>
		public static TimeSpan ToLoadingTimeSpan()
		{
			// To be conservative, consider each bar to have 2 ticks. Multiply by 3, to not have to load
			// additional bars if we plan to zoom in.
			return (2 * 3 * _tickFramePeriodInfos.Max(vol => vol.Value.TickCount)).Hours();
		}

		public static double CountIn(this TickFramePeriod firstFramePeriod, TickFramePeriod secondFramePeriod)
		{
			// Ratio of tick counts, so t10 in t50 gives 5.0; a volume missing from the table
			// throws through GetTickCount.
			return (double)secondFramePeriod.GetLengthInTicks() / firstFramePeriod.GetLengthInTicks();
		}

		public static TimeSpan GetDateDeltaForDuplicate(int time)
		{
			// Five seconds per unit: 4 gives 20 seconds, the same as the vertical variant.
			return TimeSpan.FromSeconds(5 * time);
		}

		public static TimeSpan GetDateDeltaForVerticalDuplicate(int time)
		{
			return TimeSpan.FromSeconds(5 * time);
		}

		public static DateTime AddToDateByNYRegardlessInvalidTime(
			this TickFramePeriod firstFramePeriod,
			DateTime date,
			int count,
			TimeZoneInfo sourceTimeZone)
		{
			return firstFramePeriod.AddToDate(date, count, sourceTimeZone);
		}

		private static int GetLengthInTicks(this TickFramePeriod tickFramePeriod)
		{
			return tickFramePeriod.GetTickCount();
		}

		public static DateTime AddToDateRegardlessIsTimeInvalid(DateTime date, int count)
		{
			// The count is taken as milliseconds, so 1500 moves the date forward 1.5 seconds and a
			// negative count moves it back.
			return date.AddMilliseconds(count);
		}

		public static DateTime CutToOpenByNewYorkRegardlessIsInvalidTime(DateTime date)
		{
			// Truncates to the whole minute and keeps Kind: 09:05:59 becomes 09:05:00.
			return
				new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0, date.Kind);
		}

		public static int GetTickCount(this TickFramePeriod tickFramePeriod)
		{
			TickFramePeriodInfo tickFramePeriodInfo;
			var result = _tickFramePeriodInfos.TryGetValue(tickFramePeriod.Value, out tickFramePeriodInfo);
			// Throws with "TickBarVolume" as the parameter name when the volume has no table
			// entry.
			if (!result)
				throw new ArgumentOutOfRangeException("TickBarVolume");

			return tickFramePeriodInfo.TickCount;
		}

		public static TickFramePeriod GetByTickCount(int tickCount)
		{
			// SingleOrDefault yields a default pair with TickCount 0 when nothing matches, so the
			// check below throws for any nonzero count not in the table; 25 returns the T25
			// period.
			var barVolume = _tickFramePeriodInfos.SingleOrDefault(p => p.Value.TickCount == tickCount);
			if (barVolume.Value.TickCount != tickCount)
				throw new ArgumentOutOfRangeException();

			return ChartFramePeriod.FromTickBarVolume(barVolume.Key);
		}

		private struct TickFramePeriodInfo
		{
			public readonly string ShortName;
			public readonly int TickCount;

			public TickFramePeriodInfo(string shortName, int tickCount)
			{
				ShortName = shortName;
				TickCount = tickCount;
			}
		}
	}
}
