/*
 * Contract that converts a read-only collection of ProtoTrendbar messages into a read-only
 * collection of ISpotQuoteTimeBar values.
 */
using System.Collections.Generic;
using Common.Domain.Symbols.Quotes;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Symbol.Quotes;

public interface IProtoSpotEventToSpotQuoteTimeBarsTranslator
{
    IReadOnlyCollection<ISpotQuoteTimeBar> Translate(IReadOnlyCollection<ProtoTrendbar> protoTrendbars);
}
