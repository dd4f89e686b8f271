/*
 * Contract that reads a SymbolSwap value out of a ProtoSymbol message.
 */
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Symbol;

public interface ISymbolSwapTranslator
{
    SymbolSwap Translate(ProtoSymbol protoSymbol);
}
