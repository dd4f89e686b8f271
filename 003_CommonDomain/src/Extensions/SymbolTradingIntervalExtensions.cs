/*
 * Turns a trading interval's StartSecond and EndSecond into a TimeSpanInterval; for example, 3600
 * and 7200 give 01:00:00 to 02:00:00.
 */
using System;
using Common.Domain.Symbols;

namespace Common.Domain.Extensions
{
    public static class SymbolTradingIntervalExtensions
    {
        public static TimeSpanInterval ToTimeSpanInterval(this ISymbolTradingInterval tradingInterval)
        {
            return new TimeSpanInterval(TimeSpan.FromSeconds(tradingInterval.StartSecond), TimeSpan.FromSeconds(tradingInterval.EndSecond));
        }
    }
}
