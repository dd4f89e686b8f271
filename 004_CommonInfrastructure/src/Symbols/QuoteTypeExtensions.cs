/*
 * Maps quote types between protocol and domain enums; Ask maps to Ask, and every other value, not
 * only Bid, maps to Bid.
 */
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Symbols
{
    public static class QuoteTypeExtensions
    {
        public static QuoteType ToDomainQuoteType(this ProtoQuoteType protoQuoteType)
        {
            return protoQuoteType == ProtoQuoteType.Ask ? QuoteType.Ask : QuoteType.Bid;
        }

        public static ProtoQuoteType ToProtoQuoteType(this QuoteType quoteType)
        {
            return quoteType == QuoteType.Ask ? ProtoQuoteType.Ask : ProtoQuoteType.Bid;
        }
    }
}
