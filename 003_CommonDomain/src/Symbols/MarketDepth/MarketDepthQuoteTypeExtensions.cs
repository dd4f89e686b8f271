/*
 * Maps a depth side to a quote type: Ask becomes Ask, and every other value becomes Bid.
 */
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.MarketDepth
{
  public static class MarketDepthQuoteTypeExtensions
  {
    public static QuoteType ToQuoteType(this MarketDepthQuoteType marketDepthQuoteType)
    {
      return marketDepthQuoteType == MarketDepthQuoteType.Ask ? QuoteType.Ask : QuoteType.Bid;
    }
  }
}
