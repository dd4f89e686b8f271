/*
 * Converts one protobuf depth quote into a domain DepthQuote and needs no extra context.
 */
using Common.Domain.Symbols.MarketDepth;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    public interface IDepthQuoteTranslator
    {
        DepthQuote ToDomain(ProtoDepthQuote protoDepthQuote);
    }
}
