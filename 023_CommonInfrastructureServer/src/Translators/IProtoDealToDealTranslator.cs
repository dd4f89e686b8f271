/*
 * Translates deals in batches through the inherited async method, or translates one deal directly
 * when the caller already holds its symbol.
 */
using Common.Domain.Deals;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Translators;

public interface IProtoDealToDealTranslator : IAsyncMultiTranslator<ProtoDeal, IDeal>
{
    IDeal ToDomain(ProtoDeal protoDeal, ISymbol symbolModel); 
}
