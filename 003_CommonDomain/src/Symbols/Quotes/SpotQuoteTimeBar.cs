/*
 * Immutable time bar of a spot quote: UTC timestamp, traded volume, and open, high and low prices
 * as doubles for the given time frame.
 */
using System;
using Common.Domain.TrendBars;
using JetBrains.Annotations;

namespace Common.Domain.Symbols.Quotes
{
  public class SpotQuoteTimeBar : ISpotQuoteTimeBar
  {
    public SpotQuoteTimeBar(
      DateTime utcTimestamp,
      Int64 volume,
      Double open,
      Double high,
      Double low,
      TimeFrame period)
    {
      UtcTimestamp = utcTimestamp;
      Volume = volume;
      Open = open;
      High = high;
      Low = low;
      Period = period;
    }

    public DateTime UtcTimestamp { get; }
    public Int64 Volume { get; }
    public Double Low { get; }
    public Double Open { get; }
    public Double High { get; }
    public TimeFrame Period { get; }
  }
}
