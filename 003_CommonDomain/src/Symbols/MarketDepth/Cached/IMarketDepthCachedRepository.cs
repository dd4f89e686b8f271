/*
 * Gets the cached market depth for the bid side or ask side of a symbol.
 */
namespace Common.Domain.Symbols.MarketDepth.Cached
{
    public interface IMarketDepthCachedRepository
    {
        IMarketDepthCachedModel GetMarketDepthForSymbol(ISymbol symbol, MarketDepthQuoteType marketDepthQuoteType);
    }
}
