/*
 * Converts a ProtoGetSymbolDescriptionRes response message into a domain ISymbolDescription.
 */
using Common.Domain.SymbolDescription;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Translators;

public interface ISymbolDescriptionTranslator
{
    ISymbolDescription ToDomain(ProtoGetSymbolDescriptionRes protoGetSymbolDescriptionRes);
}
