/*
 * Ready-status version of the trading session queries: whether a symbol's market is open, how long
 * until a session opens or closes, the next session's UTC start, and seconds turned into a time of
 * day. Callers pass only the symbol and optional interval, with no clock values.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;

namespace Common.Domain
{
public interface ITradingSessionsCalculator : IReadyStatusProvider
{
    bool IsMarketOpenNow(ISymbol symbol);
    bool IsMarketOpenNow(ISymbol symbol, ISymbolTradingInterval interval);
    bool IsNextOpenSession(ISymbol symbol, ISymbolTradingInterval interval);
    TimeSpan GetTimeToNextOpenSession(ISymbol symbol, ISymbolTradingInterval interval);
    TimeSpan GetTimeToNextOpenSession(ISymbol symbol);
    TimeSpan GetTimeToCloseCurrentSession(ISymbol symbol);
    DateTime GetUtcStartTimeOfNextSession(ISymbol symbol);
    DateTime ConvertSecondsToTimeOfDay(ISymbol symbol, int seconds);
}
}
