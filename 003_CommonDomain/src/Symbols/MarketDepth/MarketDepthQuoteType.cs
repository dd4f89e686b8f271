/*
 * Side of the market depth: bid or ask.
 */
namespace Common.Domain.Symbols.MarketDepth
{
    public enum MarketDepthQuoteType
    {
        Bid,
        Ask
    }
}
