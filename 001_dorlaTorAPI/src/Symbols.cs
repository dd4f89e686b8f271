using System.Collections.Generic;
using dorlaTor.API.Internals;

namespace dorlaTor.API
{
    /// <summary>
    /// The names of all symbols the account can trade, with lookups of their settings and quotes.
    /// </summary>
    public interface Symbols : IEnumerable<string>
    {
        string this[int index] { get; }

        int Count { get; }

        SymbolInfo GetSymbolInfo(string symbolName);

        SymbolInfo[] GetSymbolInfos(params string[] symbolNames);

        Symbol GetSymbol(string symbolName);

        Symbol[] GetSymbols(params string[] symbolNames);

        bool Exists(string symbolName);
    }
}
