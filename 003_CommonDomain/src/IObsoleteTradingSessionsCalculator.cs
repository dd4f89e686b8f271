/*
 * Answers trading session questions for a symbol, optionally for one interval: whether the market
 * is open, time until the next session opens or the current one closes, the UTC start of the next
 * session, and seconds turned into a time of day. It also creates a value source for a symbol.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;

namespace Common.Domain
{
public interface IObsoleteTradingSessionsCalculator
{
    bool IsMarketOpenNow(ISymbol symbol);
    bool IsMarketOpenNow(ISymbol symbol, ISymbolTradingInterval interval);
    bool IsNextOpenSession(ISymbol symbol, ISymbolTradingInterval interval);
    TimeSpan GetTimeToNextOpenSession(ISymbol symbol, ISymbolTradingInterval interval);
    TimeSpan GetTimeToNextOpenSession(ISymbol symbol);
    TimeSpan GetTimeToCloseCurrentSession(ISymbol symbol);
    IValueSourcePerDependency<bool> CreateValueSource(ISymbol symbol);
    DateTime GetUtcStartTimeOfNextSession(ISymbol symbol);
    DateTime ConvertSecondsToTimeOfDay(ISymbol symbol, int seconds);
}
}
