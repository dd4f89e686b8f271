/*
 * Hands out the market depth model for the bid or ask side of a symbol, and publishes an event
 * when a symbol's market depth changes.
 */
using Common.Domain.Application.Events.Simple;
using Common.Domain.Application.Ready;

namespace Common.Domain.Symbols.MarketDepth
{
    public interface IMarketDepthRepository : IReadyStatusProvider
    {
        IMarketDepthModel GetMarketDepthForSymbol(ISymbol symbol, MarketDepthQuoteType marketDepthQuoteType);
        ISimpleEvent<MarketDepthChangedArgs> SymbolMarketDepthChangedEvent { get; }
    }
}
