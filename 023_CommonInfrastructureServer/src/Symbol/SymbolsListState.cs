/*
 * Troubleshooting state that lists subscribed symbols under the fixed name SubscribedSymbols.
 */
using System.Collections.Generic;
using Common.Domain.Application;
using Common.Domain.Symbols;

namespace Common.Infrastructure.Server.Symbol
{
    public class SymbolsListState : IServiceState
    {
        public string Name { get; } = "SubscribedSymbols";

        public SymbolsListState(IEnumerable<SymbolInfoState> symbols)
        {
            // The sequence is stored as given, not copied.
            Symbols = symbols;
        }

        public IEnumerable<SymbolInfoState> Symbols { get; }
    }
}
