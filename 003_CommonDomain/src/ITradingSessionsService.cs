/*
 * The same trading session queries as the calculators, but every method takes the current time as
 * an argument, mostly as server time in the symbol's schedule time zone. The UTC next-session
 * start also takes server UTC now, and the time-of-day conversion takes the user's current time.
 * One overload of GetTimeToNextOpenSession works from an interval alone, without a symbol.
 */
using System;
using Common.Domain.Symbols;

namespace Common.Domain
{
public interface ITradingSessionsService
{
    bool IsMarketOpenNow(ISymbol symbol, DateTime serverNowInSymbolScheduleTimeZone);
    bool IsMarketOpenNow(ISymbol symbol, ISymbolTradingInterval interval, DateTime serverNowInSymbolScheduleTimeZone);
    bool IsNextOpenSession(ISymbol symbol, ISymbolTradingInterval interval, DateTime serverNowInSymbolScheduleTimeZone);
    TimeSpan GetTimeToNextOpenSession(ISymbolTradingInterval interval, DateTime serverNowInSymbolScheduleTimeZone);
    TimeSpan GetTimeToNextOpenSession(ISymbol symbol, DateTime serverNowInSymbolScheduleTimeZone);
    TimeSpan GetTimeToCloseCurrentSession(ISymbol symbol, DateTime serverNowInSymbolScheduleTimeZone);
    DateTime GetUtcStartTimeOfNextSession(ISymbol symbol, DateTime serverUtcNow, DateTime serverNowInSymbolScheduleTimeZone);
    DateTime ConvertSecondsToTimeOfDay(int seconds, DateTime userNow, DateTime serverNowInSymbolScheduleTimeZone);
}
}
