/*
 * Disposable API symbols provider that can also load the base symbol by name.
 */
using System;
using dorlaTor.API.Internals;

namespace Mobile.CrossDomain.SymbolsApi
{
    public interface ISmallSymbolsProvider:ISymbolsProvider, IDisposable
    {
        ISmallSymbol LoadBaseSymbol(string symbolName);
    }
}
