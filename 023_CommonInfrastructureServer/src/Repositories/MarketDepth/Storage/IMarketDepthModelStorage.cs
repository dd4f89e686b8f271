/*
 * Holds depth models per symbol and quote type. It updates them from raw protobuf events,
 * publishes changes through a simple event, and clears them per symbol id or entirely.
 */
using Common.Domain.Application.Events.Simple;
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    public interface  IMarketDepthModelStorage
    {
        void ClearMarketDepthForSymbolId(long symbolId);
        IMarketDepthModel GetMarketDepthForSymbol(ISymbol symbol, MarketDepthQuoteType marketDepthQuoteType);
        /// <summary>
        /// Takes the raw protobuf event, unlike the per-quote-type storage, which takes an already
        /// translated domain event.
        /// </summary>
        void UpdateMarketDepth(ISymbol symbolModel, ProtoDepthEvent protoDepthEvent);
        ISimpleEvent<MarketDepthChangedArgs> SymbolMarketDepthChangedEvent { get; }
        void Clear();
    }
}
