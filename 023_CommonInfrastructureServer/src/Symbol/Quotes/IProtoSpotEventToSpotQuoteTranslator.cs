/*
 * Contract that converts one ProtoSpotEvent message into a domain ISpotQuote.
 */
using Common.Domain.Symbols.Quotes;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Symbol.Quotes;

public interface IProtoSpotEventToSpotQuoteTranslator
{
    ISpotQuote Translate(ProtoSpotEvent protoSpotEvent);
}
