/*
 * Converts a protobuf depth event into the domain type, and the caller supplies the quote type
 * separately.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    public interface IDepthEventTranslator
    {
        DepthEvent ToDomain(ProtoDepthEvent protoDepthEvent, MarketDepthQuoteType marketDepthQuoteType);
    }
}
