/*
 * A named watchlist that exposes the read-only list of its symbol names.
 */
using dorlaTor.API.Collections;

namespace dorlaTor.API
{
    public interface Watchlist
    {
        string Name { get; }

        IReadonlyList<string> SymbolNames { get; }
    }
}
