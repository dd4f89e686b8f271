/*
 * Wraps ITradingSessionsService so that callers pass only a symbol. Each method first requires
 * IsReady from the ReadyStatusWrapper base, which is built on the user time service. It then reads
 * the server's current time in the symbol's schedule time zone and forwards it together with the
 * symbol. A call made before readiness throws InvalidOperationException instead of forwarding
 * anything.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;

namespace Common.Domain.Symbols
{
	/// <summary>
	/// Exported as the single shared ITradingSessionsCalculator instance, and marked Obsolete.
	/// </summary>
	[Export(InstanceKind.Single, typeof(ITradingSessionsCalculator))]
	[Obsolete]
	public class TradingSessionsCalculator : ReadyStatusWrapper, ITradingSessionsCalculator
	{
		private readonly IUserTimeService _timeService;
		private readonly ITradingSessionsService _tradingSessionsService;

		public TradingSessionsCalculator(
			IUserTimeService timeService,
			ITradingSessionsService tradingSessionsService)
			: base(timeService)
		{
			_timeService = timeService;
			_tradingSessionsService = tradingSessionsService;
		}

		public bool IsMarketOpenNow(ISymbol symbol)
		{
			if (!IsReady)
			{
				throw new InvalidOperationException($"{nameof(TradingSessionsCalculator)} is not Ready");
			}

			// The service turns this schedule-zone time, not UTC or user time, into seconds from
			// the week start and matches it against TradeSessions.
			var serverNow = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone).NotNull();
			return _tradingSessionsService.IsMarketOpenNow(symbol, serverNow);
		}

		public bool IsMarketOpenNow(ISymbol symbol, ISymbolTradingInterval interval)
		{
			if (!IsReady)
			{
				throw new InvalidOperationException($"{nameof(TradingSessionsCalculator)} is not Ready");
			}

			var serverNow = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone).NotNull();
			return _tradingSessionsService.IsMarketOpenNow(symbol, interval, serverNow);
		}

		public bool IsNextOpenSession(ISymbol symbol, ISymbolTradingInterval interval)
		{
			if (!IsReady)
			{
				throw new InvalidOperationException($"{nameof(TradingSessionsCalculator)} is not Ready");
			}

			var serverNow = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone).NotNull();
			return _tradingSessionsService.IsNextOpenSession(symbol, interval, serverNow);
		}

		public TimeSpan GetTimeToNextOpenSession(ISymbol symbol, ISymbolTradingInterval interval)
		{
			if (!IsReady)
			{
				throw new InvalidOperationException($"{nameof(TradingSessionsCalculator)} is not Ready");
			}

			var serverNow = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone).NotNull();
			// Only the interval's start and the current time matter here; the symbol supplies just
			// the time zone.
			return _tradingSessionsService.GetTimeToNextOpenSession(interval, serverNow);
		}

		public TimeSpan GetTimeToNextOpenSession(ISymbol symbol)
		{
			if (!IsReady)
			{
				throw new InvalidOperationException($"{nameof(TradingSessionsCalculator)} is not Ready");
			}

			var serverNow = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone)
				.NotNull();
			// The service returns zero when the market is already open or the symbol has no
			// sessions.
			return _tradingSessionsService.GetTimeToNextOpenSession(symbol, serverNow);
		}

		public TimeSpan GetTimeToCloseCurrentSession(ISymbol symbol)
		{
			if (!IsReady)
			{
				throw new InvalidOperationException($"{nameof(TradingSessionsCalculator)} is not Ready");
			}

			var serverNowInSymbolScheduleTimeZone = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone)
				.NotNull();
			// Zero comes back when no session contains the current time.
			return _tradingSessionsService.GetTimeToCloseCurrentSession(symbol, serverNowInSymbolScheduleTimeZone);
		}

		public DateTime GetUtcStartTimeOfNextSession(ISymbol symbol)
		{
			if (!IsReady)
			{
				throw new InvalidOperationException($"{nameof(TradingSessionsCalculator)} is not Ready");
			}

			var serverNow = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone)
				.NotNull();
			// This needs both clocks: the zone time locates the next session, and the wait is
			// added to server UTC now, so a market opening in 2 hours gives UTC now plus 2 hours.
			return _tradingSessionsService.GetUtcStartTimeOfNextSession(
				symbol,
				_timeService.ServerUtcNow.NotNull(),
				serverNow);
		}

		public DateTime ConvertSecondsToTimeOfDay(ISymbol symbol, int seconds)
		{
			if (!IsReady)
			{
				throw new InvalidOperationException($"{nameof(TradingSessionsCalculator)} is not Ready");
			}

			var serverNow = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone)
				.NotNull();
			// User-local now is shifted by the gap between the given week second and the current
			// week second in the symbol's zone.
			return _tradingSessionsService.ConvertSecondsToTimeOfDay(
				seconds, _timeService.UserNow.NotNull(), serverNow);
		}
	}
}
