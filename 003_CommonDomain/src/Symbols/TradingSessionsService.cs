/*
 * Answers schedule questions by turning a time already in the symbol's schedule zone into seconds
 * since the start of its week. That number is then compared with the symbol's TradeSessions
 * intervals. Lookups take the first matching session in the order TradeSessions yields. When no
 * session comes later, they wrap to the first one, so the week's first session follows its last.
 * Durations that come out negative have one week added.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;

namespace Common.Domain.Symbols
{
	[Export(InstanceKind.Single, typeof(ITradingSessionsService))]
	public class TradingSessionsService : ITradingSessionsService
	{
		/// <summary>
		/// 604800 seconds, used to wrap a negative difference into the next week.
		/// </summary>
		private const int SecondsInAWeek = 7 * 24 * 60 * 60;

		public bool IsMarketOpenNow(ISymbol symbol, DateTime serverNowInSymbolScheduleTimeZone)
		{
			if (symbol.MarketIsAlwaysOpen)
			{
				return true;
			}

			var serverNowInSymbolTimeZoneInWeekSeconds =
				GetServerNowInTimeZoneInWeekSeconds(serverNowInSymbolScheduleTimeZone);

			var interval = GetCurrentOrNextInterval(
				symbol,
				serverNowInSymbolTimeZoneInWeekSeconds);

			// No sessions give a null interval, which counts as open; otherwise the market is open
			// only when now lies inside the current or next session.
			return interval?.IsInside(serverNowInSymbolTimeZoneInWeekSeconds) != false;
		}

		public bool IsMarketOpenNow(ISymbol symbol, ISymbolTradingInterval interval, DateTime serverNowInSymbolScheduleTimeZone)
		{
			if (symbol.MarketIsAlwaysOpen)
			{
				return true;
			}

			var serverNowInSymbolTimeZoneInWeekSeconds = GetServerNowInTimeZoneInWeekSeconds(serverNowInSymbolScheduleTimeZone);
			return interval.IsInside(serverNowInSymbolTimeZoneInWeekSeconds);
		}

		public bool IsNextOpenSession(ISymbol symbol, ISymbolTradingInterval interval, DateTime serverNowInSymbolScheduleTimeZone)
		{
			var serverNowInSymbolTimeZoneInWeekSeconds =
				GetServerNowInTimeZoneInWeekSeconds(serverNowInSymbolScheduleTimeZone);

			var sessions = symbol.TradeSessions.ToArray();
			// Unlike GetCurrentOrNextInterval, a session already running does not count here. The
			// match is the first session starting strictly after now, compared with the given
			// interval by reference.
			var nextOpenSession =
				sessions.FirstOrDefault(i => serverNowInSymbolTimeZoneInWeekSeconds < i.StartSecond)
				?? sessions.FirstOrDefault();

			return nextOpenSession == interval;
		}

		public TimeSpan GetTimeToNextOpenSession(ISymbolTradingInterval interval, DateTime serverNowInSymbolScheduleTimeZone)
		{
			var serverNowInSymbolTimeZoneInWeekSeconds = GetServerNowInTimeZoneInWeekSeconds(serverNowInSymbolScheduleTimeZone);
			// For example, start 3600 and now 600000 give -596400, which wraps to 8400 seconds.
			int seconds = interval.StartSecond - serverNowInSymbolTimeZoneInWeekSeconds;
			if (seconds < 0)
			{
				seconds += SecondsInAWeek;
			}

			return seconds.Seconds();
		}

		public TimeSpan GetTimeToNextOpenSession(ISymbol symbol, DateTime serverNowInSymbolScheduleTimeZone)
		{
			if (symbol.ScheduleTimeZone == null)
			{
				return TimeSpan.Zero;
			}

			var serverNowInSymbolTimeZoneInWeekSeconds =
				GetServerNowInTimeZoneInWeekSeconds(serverNowInSymbolScheduleTimeZone);

			var interval = GetCurrentOrNextInterval(
				symbol,
				serverNowInSymbolTimeZoneInWeekSeconds);

			// Being inside a session already, or having no sessions at all, leaves nothing to wait
			// for, so the result is zero.
			if (interval == null || interval.IsInside(serverNowInSymbolTimeZoneInWeekSeconds))
			{
				return TimeSpan.Zero;
			}

			int seconds = interval.StartSecond - serverNowInSymbolTimeZoneInWeekSeconds;
			if (seconds < 0)
			{
				seconds += SecondsInAWeek;
			}

			return seconds.Seconds();
		}

		public TimeSpan GetTimeToCloseCurrentSession(ISymbol symbol, DateTime serverNowInSymbolScheduleTimeZone)
		{
			if (symbol.ScheduleTimeZone == null)
			{
				return TimeSpan.Zero;
			}

			var serverNowInSymbolTimeZoneInWeekSeconds =
				GetServerNowInTimeZoneInWeekSeconds(serverNowInSymbolScheduleTimeZone);

			var interval = symbol.TradeSessions.FirstOrDefault(
				interval => interval.IsInside(serverNowInSymbolTimeZoneInWeekSeconds));

			if (interval == null || !interval.IsInside(serverNowInSymbolTimeZoneInWeekSeconds))
			{
				return TimeSpan.Zero;
			}

			// These are the seconds until the containing session ends; start 1000, end 5000 and
			// now 4000 give 1000 seconds.
			int seconds = interval.EndSecond - serverNowInSymbolTimeZoneInWeekSeconds;
			if (seconds < 0)
			{
				seconds += SecondsInAWeek;
			}

			return seconds.Seconds();
		}

		public DateTime GetUtcStartTimeOfNextSession(ISymbol symbol, DateTime serverUtcNow, DateTime serverNowInSymbolScheduleTimeZone)
		{
			var timeToNextOpenSession = GetTimeToNextOpenSession(symbol, serverNowInSymbolScheduleTimeZone);
			// While the market is open the wait is zero, so this returns serverUtcNow itself.
			return serverUtcNow.Add(timeToNextOpenSession);
		}

		/// <summary>
		/// Converts seconds value which numerates in week seconds to day seconds and returns the
		/// value as date of user now day.
		/// </summary>
		/// <param name="seconds">Week seconds which needs convert to day seconds.</param>
		/// <param name="userNow">User now date value.</param>
		/// <param name="serverNowInSymbolScheduleTimeZone">Server now date value.</param>
		/// <returns>Date of user now day which includes seconds converted from a week seconds to day seconds.</returns>
		public DateTime ConvertSecondsToTimeOfDay(int seconds, DateTime userNow, DateTime serverNowInSymbolScheduleTimeZone)
		{
			// The offset is negative for a week second that has already passed: seconds 30000 with
			// now at 36000 move userNow back 6000 seconds.
			return userNow.AddSeconds(seconds - GetServerNowInTimeZoneInWeekSeconds(serverNowInSymbolScheduleTimeZone));
		}

		private int GetServerNowInTimeZoneInWeekSeconds(DateTime serverNow)
		{
			return serverNow.GetSecondsFromStartOfTheWeek();
		}

		private static ISymbolTradingInterval GetCurrentOrNextInterval(ISymbol symbol,
			int serverNowInSymbolTimeZoneInWeekSeconds)
		{
			var sessions = symbol.TradeSessions.ToArray();
			// A session that contains now or starts later matches. If none does, the first session
			// stands in as next week's, and null means the symbol has no sessions.
			return sessions.FirstOrDefault(interval => interval.IsInside(serverNowInSymbolTimeZoneInWeekSeconds) ||
			                                           serverNowInSymbolTimeZoneInWeekSeconds < interval.StartSecond) ??
			       sessions.FirstOrDefault();
		}
	}
}
