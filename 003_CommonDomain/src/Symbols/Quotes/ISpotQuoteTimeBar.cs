/*
 * One time bar of a spot quote: a UTC time, period, integer volume, and low, open and high as
 * doubles.
 */
using System;
using Common.Domain.TrendBars;

namespace Common.Domain.Symbols.Quotes
{
    public interface ISpotQuoteTimeBar
    {
        DateTime UtcTimestamp { get; }
        long Volume { get; }
        double Low { get; }
        double Open { get; }
        double High { get; }
        TimeFrame Period { get; }
    }
}
