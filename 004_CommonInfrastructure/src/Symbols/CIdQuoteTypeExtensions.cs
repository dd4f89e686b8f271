/*
 * Maps quote sides between the CId protobuf enum and the domain enum in both directions, and any
 * value other than Ask becomes Bid either way.
 */
using Common.Domain.Symbols;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Symbols
{
	public static class CIdQuoteTypeExtensions
	{
		public static QuoteType ToDomainFromCIdQuoteType(this ProtoQuoteType protoQuoteType)
		{
			return protoQuoteType == ProtoQuoteType.Ask ? QuoteType.Ask : QuoteType.Bid;
		}

		public static ProtoQuoteType ToCIdProtoQuoteType(this QuoteType quoteType)
		{
			return quoteType == QuoteType.Ask ? ProtoQuoteType.Ask : ProtoQuoteType.Bid;
		}
	}
}
