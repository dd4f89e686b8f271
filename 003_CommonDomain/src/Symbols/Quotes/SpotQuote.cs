/*
 * Immutable snapshot of one symbol's spot quote: nullable ask, bid, open, high, low and timestamp,
 * each null when not supplied, plus the quote's time bars.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Common.Domain.Symbols.Quotes
{
  public class SpotQuote : ISpotQuote
  {
    public SpotQuote(
      Int64 symbolId,
      Decimal? ask,
      Decimal? bid,
      Decimal? open,
      Decimal? high,
      Decimal? low,
      Int64? timestamp,
      [NotNull] IEnumerable<ISpotQuoteTimeBar> timeBars)
    {
      Low = low;
      Timestamp = timestamp;
      High = high;
      Open = open;
      SymbolId = symbolId;
      Ask = ask;
      Bid = bid;
      // The sequence is stored by reference, not copied, so a lazy sequence is enumerated again on
      // each read of TimeBars.
      TimeBars = timeBars;
    }

    public Int64 SymbolId { get; }
    public Decimal? Ask { get; }
    public Decimal? Bid { get; }
    public Decimal? Open { get; }
    public Decimal? High { get; }
    public Decimal? Low { get; }
    public Int64? Timestamp { get; }
    public IEnumerable<ISpotQuoteTimeBar> TimeBars { get; }
  }
}
