/*
 * Extends API symbol info with pip position, precise lot size, trading intervals and the UTC
 * offset of the time table base.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Extensions;
using dorlaTor.API;

namespace Mobile.CrossDomain.SymbolsApi
{
    public interface ISmallSymbolInfo : SymbolInfo
    {
        int PipPosition { get; }
        double PreciseLotSize { get; }
        IEnumerable<TimeSpanInterval> TradingIntervals { get; }
        TimeSpan TimeTableBaseUtcOffset { get; }
    }
}
