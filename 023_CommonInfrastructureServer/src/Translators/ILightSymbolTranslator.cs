/*
 * Produces an ILightSymbol from either a ProtoLightSymbol message or a full ISymbol, and reports
 * readiness as an IReadyStatusProvider.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Translators;

public interface ILightSymbolTranslator : IReadyStatusProvider
{
    ILightSymbol Translate(ProtoLightSymbol protoLightSymbol);

    ILightSymbol Translate(ISymbol symbol);
}
