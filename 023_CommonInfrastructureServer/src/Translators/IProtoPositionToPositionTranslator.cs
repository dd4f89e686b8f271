/*
 * Translates positions in batches through the inherited async method, or translates a single
 * position synchronously when its symbol model is supplied.
 */
using Common.Domain.Symbols;
using Common.Domain.Trading.Positions;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Translators;

public interface IProtoPositionToPositionTranslator : IAsyncMultiTranslator<ProtoPosition, IPosition>
{
    IPosition ToDomain(ProtoPosition protoPosition, ISymbol symbolModel);
}
