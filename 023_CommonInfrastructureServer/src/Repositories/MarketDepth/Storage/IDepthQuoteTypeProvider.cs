/*
 * Derives a market depth quote type from a single protobuf depth quote.
 */
using Common.Domain.Symbols.MarketDepth;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    public interface IDepthQuoteTypeProvider
    {
        MarketDepthQuoteType GetQuoteType(ProtoDepthQuote protoDepthQuote);
    }
}
