/*
 * One price row for a symbol: bid and ask quotes with their volumes, each nullable so either side
 * may be absent.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Deals
{
    public interface IMarketPriceRowSnapshot
    {
        Quote? Bid { get; }
        Quote? Ask { get; }

        decimal? BidVolume { get; }
        decimal? AskVolume { get; }

        ISymbol Symbol { get; }
    }
}
