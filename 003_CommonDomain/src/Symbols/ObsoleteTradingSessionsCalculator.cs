/*
 * Answers trading-session questions for a symbol by reading the server's current time in that
 * symbol's schedule time zone and forwarding it to the sessions service. The time is read anew on
 * every call and never cached. CreateValueSource hands this calculator and the active-state clock
 * to a per-symbol value source.
 */
using System;
using Common.Domain.Time;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;

namespace Common.Domain.Symbols
{
	/// <summary>
	/// Takes the current server time in the symbol's schedule time zone itself and hands it to the
	/// sessions service. While the server time is unknown the market counts as closed and the
	/// time spans are zero; the methods that return a date need the time and throw without it.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IObsoleteTradingSessionsCalculator))]
	public class ObsoleteTradingSessionsCalculator : IObsoleteTradingSessionsCalculator
	{
		private readonly IUserTimeService _timeService;
		private readonly ITradingSessionsService _tradingSessionsService;
		private readonly IActiveStateClockService _clockService;

		public ObsoleteTradingSessionsCalculator(
			IUserTimeService timeService,
			ITradingSessionsService tradingSessionsService,
			IActiveStateClockService clockService)
		{
			_timeService = timeService;
			_tradingSessionsService = tradingSessionsService;
			_clockService = clockService;
		}

		public bool IsMarketOpenNow(ISymbol symbol)
		{
			var serverNow = GetServerNow(symbol);
			// Short-circuits, so the sessions service is never called while the server time is
			// unknown.
			return serverNow.HasValue && _tradingSessionsService.IsMarketOpenNow(symbol, serverNow.Value);
		}

		public bool IsMarketOpenNow(ISymbol symbol, ISymbolTradingInterval interval)
		{
			var serverNow = GetServerNow(symbol);
			return serverNow.HasValue && _tradingSessionsService.IsMarketOpenNow(symbol, interval, serverNow.Value);
		}

		public bool IsNextOpenSession(ISymbol symbol, ISymbolTradingInterval interval)
		{
			var serverNow = GetServerNow(symbol);
			return serverNow.HasValue && _tradingSessionsService.IsNextOpenSession(symbol, interval, serverNow.Value);
		}

		public TimeSpan GetTimeToNextOpenSession(ISymbol symbol, ISymbolTradingInterval interval)
		{
			var serverNow = GetServerNow(symbol);
			// Zero is also what a missing time gives, so a zero result can mean either case.
			return serverNow.HasValue ? _tradingSessionsService.GetTimeToNextOpenSession(interval, serverNow.Value) : TimeSpan.Zero;
		}

		public TimeSpan GetTimeToNextOpenSession(ISymbol symbol)
		{
			var serverNow = GetServerNow(symbol);
			return serverNow.HasValue ? _tradingSessionsService.GetTimeToNextOpenSession(symbol, serverNow.Value) : TimeSpan.Zero;
		}

		public TimeSpan GetTimeToCloseCurrentSession(ISymbol symbol)
		{
			var serverNow = GetServerNow(symbol);
			return serverNow.HasValue ? _tradingSessionsService.GetTimeToCloseCurrentSession(symbol, serverNow.Value) : TimeSpan.Zero;
		}

		public IValueSourcePerDependency<bool> CreateValueSource(ISymbol symbol)
		{
			// Each call builds a new source bound to this calculator and the clock service.
			return new SymbolTradingSessionsValueSource(symbol, this, _clockService);
		}

		public DateTime GetUtcStartTimeOfNextSession(ISymbol symbol)
		{
			// Needs two clock readings, the plain server UTC time and the server time in the
			// symbol's zone; either missing makes NotNull throw.
			return _tradingSessionsService.GetUtcStartTimeOfNextSession(
				symbol,
				_timeService.ServerUtcNow.NotNull(),
				GetServerNow(symbol).NotNull());
		}

		/// <summary>
		/// The seconds become a date using the user's current time together with the server's time
		/// in the symbol's zone.
		/// </summary>
		public DateTime ConvertSecondsToTimeOfDay(ISymbol symbol, int seconds)
		{
			return _tradingSessionsService.ConvertSecondsToTimeOfDay(
				seconds, _timeService.UserNow.NotNull(), GetServerNow(symbol).NotNull());
		}

		/// <summary>
		/// Null while the server time is not yet known; every public method checks or forces this
		/// value.
		/// </summary>
		private DateTime? GetServerNow(ISymbol symbol)
		{
			return _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone);
		}
	}
}
