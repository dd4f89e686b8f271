/*
 * Keeps registered symbols in two structures: a name dictionary that only grows, and an ordered
 * list exposed as Symbols that RegisterList can replace. Symbols are created through the factory,
 * so each name maps to one instance for the lifetime of the storage.
 */
using System;
using System.Collections.Generic;

namespace Mobile.CrossDomain.SymbolsApi
{
    public class SmallSymbolStorage : ISmallSymbolStorage
    {
        private readonly List<ISmallSymbol> _internalSymbols;
        private readonly Dictionary<string, ISmallSymbol> _internalSymbolsByName;
        private readonly ISmallSymbolFactory _smallSymbolFactory;

        public SmallSymbolStorage(ISmallSymbolFactory smallSymbolFactory)
        {
            _internalSymbols = new List<ISmallSymbol>();
            _internalSymbolsByName = new Dictionary<string, ISmallSymbol>();

            _smallSymbolFactory = smallSymbolFactory;
        }

        public IReadOnlyList<ISmallSymbol> Symbols => _internalSymbols;

        public ISmallSymbol GetByName(string symbolName)
        {
            var symbol = FindByName(symbolName);
            if (symbol == null)
                throw new Exception($"Symbol \"{symbolName}\" not found.");
            return symbol;
        }

        public ISmallSymbol FindByName(string symbolName)
        {
            // The default dictionary comparer makes the lookup case-sensitive, and a null name
            // throws ArgumentNullException.
            return _internalSymbolsByName.TryGetValue(symbolName, out var symbol) ? symbol : null;
        }

        public ISmallSymbol Register(string symbolName)
        {
            var symbol = _smallSymbolFactory.Create(symbolName);
            // Keyed on the created symbol's Name, and Add throws if that name is already
            // registered. Callers therefore check FindByName first, as LoadBaseSymbol does.
            _internalSymbolsByName.Add(symbol.Name, symbol);
            _internalSymbols.Add(symbol);
            return symbol;
        }

        /// <summary>
        /// Rebuilds the ordered list to match the given names and reuses any existing instance, so
        /// earlier references stay valid. Names left out keep their dictionary entry and stay
        /// findable but vanish from Symbols, and a name repeated in the input appears twice in the
        /// list. For example, with A registered and input [B, A], Symbols becomes [B, A] with A
        /// reused.
        /// </summary>
        public void RegisterList(string[] symbolNames)
        {
            _internalSymbols.Clear();

            foreach (var name in symbolNames)
                if (_internalSymbolsByName.TryGetValue(name, out var symbol))
                    _internalSymbols.Add(symbol);
                else
                    Register(name);
        }

        public bool Exists(string symbolName) => _internalSymbolsByName.ContainsKey(symbolName);

        public void Dispose()
        {
        }
    }
}
