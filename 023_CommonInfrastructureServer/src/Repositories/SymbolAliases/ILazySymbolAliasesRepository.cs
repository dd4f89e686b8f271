/*
 * Exposes symbol aliases and readiness, along with a parameterless load-if-needed call.
 */
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;

namespace Common.Infrastructure.Server.Repositories.SymbolAliases
{
    public interface ILazySymbolAliasesRepository : IReadyStatusProviderExtended
    {
        IEnumerable<SymbolAlias> Items { get; }
        void LoadSymbolAliasesIfNeeded();
    }
}
