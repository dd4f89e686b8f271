/*
 * Extends the API symbols collection with symbol and symbol info lookups that also take a class
 * name and method name.
 */
using dorlaTor.API;
using dorlaTor.API.Internals;

namespace Mobile.CrossDomain.SymbolsApi
{
    public interface ISmallSymbols:dorlaTor.API.Symbols
    {
        SymbolInfo GetSymbolInfo (string symbolName, string className, string methodName);
        Symbol GetSymbol (string symbolName, string className, string methodName);
    }
}
