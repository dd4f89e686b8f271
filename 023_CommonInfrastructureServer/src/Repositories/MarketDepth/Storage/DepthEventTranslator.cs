/*
 * Converts a server depth event into a domain DepthEvent for one quote type. New quotes are
 * translated with the quote translator and kept only when the type provider reports the requested
 * type. Deleted quotes are passed through as received, without filtering by type.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    [Export(InstanceKind.Single, typeof(IDepthEventTranslator))]
    [UsedImplicitly]
    public class DepthEventTranslator : IDepthEventTranslator
    {
        private readonly IDepthQuoteTypeProvider _depthQuoteTypeProvider;
        private readonly IDepthQuoteTranslator _depthQuoteTranslator;

        public DepthEventTranslator(IDepthQuoteTypeProvider depthQuoteTypeProvider,
            IDepthQuoteTranslator depthQuoteTranslator)
        {
            _depthQuoteTypeProvider = depthQuoteTypeProvider;
            _depthQuoteTranslator = depthQuoteTranslator;
        }

        public DepthEvent ToDomain(ProtoDepthEvent protoDepthEvent, MarketDepthQuoteType marketDepthQuoteType)
        {
            return new DepthEvent(
                protoDepthEvent.NewQuotes.SelectArray( _depthQuoteTranslator.ToDomain, quote => _depthQuoteTypeProvider.GetQuoteType(quote) == marketDepthQuoteType),
                protoDepthEvent.DeletedQuotes
            );
        }
    }
}
