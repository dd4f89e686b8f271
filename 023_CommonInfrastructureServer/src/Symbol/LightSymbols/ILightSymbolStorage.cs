/*
 * Contract for a store of ILightSymbol entries. It accepts single or bulk add-or-update calls,
 * finds an entry by numeric id, and exposes all entries as repository items.
 */
using System.Collections.Generic;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;

namespace Common.Infrastructure.Server.Symbol.LightSymbols;

public interface ILightSymbolStorage
{
    void AddOrUpdate(ILightSymbol lightSymbol);

    void AddOrUpdateRange(IEnumerable<ILightSymbol> lightSymbols);

    ILightSymbol GetSymbolById(long id);

    IRepositoryItems<ILightSymbol> Symbols { get; }
}
