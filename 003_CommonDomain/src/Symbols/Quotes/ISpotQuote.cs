/*
 * Spot quote for one symbol id. Each price and the timestamp may be null, while the time bar
 * sequence is annotated as never null.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Common.Domain.Symbols.Quotes
{
    public interface ISpotQuote
    {
        long SymbolId { get; }
        decimal? Ask { get; }
        decimal? Bid { get; }
        decimal? Open { get; }
        decimal? High { get; }
        decimal? Low { get; }

        long? Timestamp { get; }

        [NotNull]
        IEnumerable<ISpotQuoteTimeBar> TimeBars { get; }
    }
}
