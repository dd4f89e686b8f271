/*
 * Contract that builds VolumeConstraints from a ProtoSymbol message synchronously.
 */
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Symbol;

public interface IVolumeConstraintsTranslator
{
    VolumeConstraints Translate(ProtoSymbol protoSymbol);
}
