/*
 * Exposes the stored symbols as a read-only list of names and serves symbol and settings lookups.
 * Every lookup first asks the info controller to load missing settings, then resolves each name
 * from storage and logs names that are not found. GetSymbol and GetSymbols also subscribe all
 * found symbols and blank out those still lacking a bid or ask. Results keep the input order and
 * length, with null in place of unknown or unusable symbols. Indexing, Count and enumeration read
 * the storage list live, so they change when RegisterList runs.
 */
using dorlaTor.API;
using dorlaTor.API.Internals;
using Mobile.CrossDomain.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.CrossDomain.SymbolsApi
{
    public class SmallSymbols : ISmallSymbols
    {
        public SmallSymbols(ISmallSymbolStorage symbolStorage, ISmallSymbolSubscriptionController subscriptionController, ISmallSymbolInfoController infoController, ILog log)
        {
            _symbolStorage = symbolStorage;
            _subscriptionController = subscriptionController;
            _infoController = infoController;
            _log = log;
        }

        /// <summary>
        /// Wraps the storage list enumerator so callers see only names.
        /// </summary>
        public IEnumerator<string> GetEnumerator()
        {
            return new SymbolsEnumerator(_symbolStorage.Symbols.GetEnumerator());
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public string this[int index] => _symbolStorage.Symbols[index].Name;
        public int Count => _symbolStorage.Symbols.Count;

        public SymbolInfo GetSymbolInfo(string symbolName)
        {
            if (string.IsNullOrEmpty(symbolName))
                throw new ArgumentException("Value cannot be null or empty.", nameof(symbolName));

            // The single-name form returns the first element, which is null when the name is
            // unknown or its settings have not arrived.
            return GetSymbolInfosInternal(nameof(Symbols), nameof(GetSymbolInfo), new[] { symbolName })[0];
        }

        public SymbolInfo[] GetSymbolInfos(params string[] symbolNames)
        {
            // Only emptiness is checked; a null array throws NullReferenceException on Length.
            if (symbolNames.Length == 0)
                throw new ArgumentException("Value cannot be an empty collection.", nameof(symbolNames));

            return GetSymbolInfosInternal(nameof(Symbols), nameof(GetSymbolInfos), symbolNames);
        }

        public Symbol GetSymbol(string symbolName)
        {
            if (string.IsNullOrEmpty(symbolName))
                throw new ArgumentException("Value cannot be null or empty.", nameof(symbolName));

            return GetSymbolsWithSubscriptionInternal(nameof(Symbols), nameof(GetSymbol), new[] { symbolName })[0];
        }

        public Symbol[] GetSymbols(params string[] symbolNames)
        {
            if (symbolNames.Length == 0)
                throw new ArgumentException("Value cannot be an empty collection.", nameof(symbolNames));

            return GetSymbolsWithSubscriptionInternal(nameof(Symbols), nameof(GetSymbols), symbolNames);
        }


        public bool Exists(string symbolName) => _symbolStorage.Exists(symbolName);

        public SymbolInfo GetSymbolInfo(string symbolName, string className, string methodName)
        {
            if (string.IsNullOrEmpty(symbolName))
                throw new ArgumentException("Value cannot be null or empty.", nameof(symbolName));

            return GetSymbolInfosInternal(className, methodName, new[] { symbolName })[0];
        }

        public Symbol GetSymbol(string symbolName, string className, string methodName)
        {
            if (string.IsNullOrEmpty(symbolName))
                throw new ArgumentException("Value cannot be null or empty.", nameof(symbolName));

            return GetSymbolsWithSubscriptionInternal(className, methodName, new[] { symbolName })[0];
        }

        private SymbolInfo[] GetSymbolInfosInternal(string className, string methodName, params string[] symbolNames)
        {
            // ToArray drives the lazy GetSymbolsInternal iterator, and that is when Load is sent
            // and the names are looked up.
            var symbols = GetSymbolsInternal(className, methodName, symbolNames).ToArray();

            var symbolInfos = new SymbolInfo[symbols.Length];

            for (var index = 0; index < symbols.Length; index++)
            {
                var symbol = symbols[index];

                // A found symbol without Info is logged as lacking quotes and yields null. This is
                // the same result as an unknown name, which is logged as not found instead.
                if (symbol != null && symbol.Info == null)
                {
                    _log.SymbolWithoutQuotes(symbol.Name);
                }

                symbolInfos[index] = symbol?.Info!;
            }

            return symbolInfos;
        }

        private Symbol[] GetSymbolsWithSubscriptionInternal(string className, string methodName, params string[] symbolNames)
        {
            var symbols = GetSymbolsInternal(className, methodName, symbolNames).ToArray();

            // Unknown names are left out of the subscription but keep their null slot in the
            // result.
            var subscribeSymbols = symbols.Where(symbol => symbol != null).ToArray();

            if (subscribeSymbols.Any())
            {
                _subscriptionController.Subscribe(subscribeSymbols!);
            }

            for (var index = 0; index < symbols.Length; index++)
            {
                var smallSymbol = symbols[index];

                // Quotes are checked right after Subscribe, and a symbol whose Bid or Ask is still
                // NaN is logged and returned as null. A symbol therefore comes back non-null only
                // if SetBidAsk stored both prices before this check. For example, names [A, B]
                // with only A quoted give [A, null].
                if (smallSymbol != null && (double.IsNaN(smallSymbol.Bid) || double.IsNaN(smallSymbol.Ask)))
                {
                    _log.SymbolWithoutQuotes(smallSymbol.Name);
                    symbols[index] = null;
                }
            }


            // Cast relies on each ISmallSymbol instance also being a Symbol; null entries pass
            // through as null.
            return symbols.Cast<Symbol>().ToArray();
        }

        /// <summary>
        /// Iterator method: nothing here runs, not even Load, until the result is enumerated. Load
        /// is then issued for all names before the first lookup.
        /// </summary>
        private IEnumerable<ISmallSymbol?> GetSymbolsInternal(string className, string methodName, string[] symbolNames)
        {
            _infoController.Load(symbolNames);

            foreach (var symbolName in symbolNames)
            {
                var symbol = _symbolStorage.FindByName(symbolName);

                if (symbol == null)
                {
                    _log.SymbolNotFound(symbolName);
                }

                yield return symbol;
            }
        }

        #region Internal

        private readonly ISmallSymbolInfoController _infoController;
        private readonly ILog _log;
        private readonly ISmallSymbolSubscriptionController _subscriptionController;
        private readonly ISmallSymbolStorage _symbolStorage;

        /// <summary>
        /// Adapter enumerator that yields each symbol's Name; Reset and Dispose go to the wrapped
        /// enumerator.
        /// </summary>
        private class SymbolsEnumerator : IEnumerator<string>
        {
            private readonly IEnumerator<ISmallSymbol?> _symbols;

            public SymbolsEnumerator(IEnumerator<ISmallSymbol?> symbols)
            {
                _symbols = symbols;
            }

            public bool MoveNext()
            {
                return _symbols.MoveNext();
            }

            public void Reset()
            {
                _symbols.Reset();
            }

            public string? Current => _symbols.Current?.Name;

            object IEnumerator.Current => Current;

            public void Dispose()
            {
                _symbols.Dispose();
            }
        }

        #endregion
    }
}
