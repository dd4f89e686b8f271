/*
 * Classifies a protobuf depth quote as ask when ShouldSerializeAsk reports its Ask field, and as
 * bid in every other case, even when no price field is set.
 */
using Common.Domain.Symbols.MarketDepth;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    [Export(InstanceKind.Single, typeof(IDepthQuoteTypeProvider))]
    public class DepthQuoteTypeProvider : IDepthQuoteTypeProvider
    {
        public MarketDepthQuoteType GetQuoteType(ProtoDepthQuote protoDepthQuote)
        {
            if (protoDepthQuote.ShouldSerializeAsk())
            {
                return MarketDepthQuoteType.Ask;
            }

            return MarketDepthQuoteType.Bid;
        }
    }
}
