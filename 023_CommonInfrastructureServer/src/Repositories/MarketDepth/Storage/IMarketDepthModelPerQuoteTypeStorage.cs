/*
 * Holds depth models by symbol. Models are fetched by symbol, updated with domain depth events
 * that return a result, and cleared either per symbol id or entirely.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    public interface IMarketDepthModelPerQuoteTypeStorage
    {
        void ClearModelForSymbol(long symbolId);
        IMarketDepthModel GetModelForSymbol(ISymbol symbol);
        UpdateMarketDepthModelsResult UpdateMarketDepth(ISymbol symbolModel, DepthEvent depthEvent);
        void Clear();
    }
}
