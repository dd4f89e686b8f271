/*
 * Contract that maps a ProtoSymbol message to stake size constraints.
 */
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Symbol;

public interface IStakeConstraintsTranslator
{
    ISizeConstraints Translate(ProtoSymbol protoSymbol);
}
