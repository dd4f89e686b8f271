/*
 * Disposable registry of symbols, listed read-only, looked up by name, checked for existence, and
 * registered singly or from an array.
 */
using System;
using System.Collections.Generic;

namespace Mobile.CrossDomain.SymbolsApi
{
    public interface ISmallSymbolStorage:IDisposable
    {
        IReadOnlyList<ISmallSymbol> Symbols { get; }
        ISmallSymbol GetByName(string symbolName);
        ISmallSymbol FindByName(string symbolName);
        ISmallSymbol Register(string symbolName);
        void RegisterList(string[] symbolNames);
        bool Exists(string symbolName);
    }
}
