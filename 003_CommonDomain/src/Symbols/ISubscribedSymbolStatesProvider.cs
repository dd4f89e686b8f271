/*
 * Lists state information for the currently subscribed symbols.
 */
using System.Collections.Generic;

namespace Common.Domain.Symbols
{
    public interface ISubscribedSymbolStatesProvider
    {
        IEnumerable<SymbolInfoState> GetSubscribedSymbolStates();
    }
}
