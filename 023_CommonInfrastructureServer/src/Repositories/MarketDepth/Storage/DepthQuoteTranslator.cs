/*
 * Converts one protobuf depth quote to a domain depth quote. It takes the ask or bid price
 * according to the side reported by the type provider and joins the whole and fractional parts of
 * the size.
 */
using Common.Domain.Symbols.MarketDepth;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    [Export(InstanceKind.Single, typeof(IDepthQuoteTranslator))]
    public class DepthQuoteTranslator : IDepthQuoteTranslator
    {
        private readonly IDepthQuoteTypeProvider _depthQuoteTypeProvider;

        public DepthQuoteTranslator(IDepthQuoteTypeProvider depthQuoteTypeProvider)
        {
            _depthQuoteTypeProvider = depthQuoteTypeProvider;
        }

        public DepthQuote ToDomain(ProtoDepthQuote protoDepthQuote)
        {
            var priceLong = _depthQuoteTypeProvider.GetQuoteType(protoDepthQuote) == MarketDepthQuoteType.Ask ? protoDepthQuote.Ask : protoDepthQuote.Bid;

            var size = (decimal)protoDepthQuote.Size;
            if (protoDepthQuote.ShouldSerializeFractionalSize())
            {
                // The fractional size counts hundredths: a size of 3 with a fractional size of 25
                // gives 3.25.
                size += protoDepthQuote.FractionalSize / 100m;
            }

            return new DepthQuote(protoDepthQuote.Id, priceLong.ToDecimalFromServerQuote(), size);
        }
    }
}
