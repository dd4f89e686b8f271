/*
 * Public lookups of symbol models by id, by name or by one of two external aliases. Each lookup
 * picks three matching pieces: a probe of _loadedSymbolStorage, the GetOrLoadSymbols of the loader
 * for that key, and a selector that reads the same key off a symbol. It then delegates to
 * GetSymbols for several keys or to GetSymbolByAlias for one. Results come back as promises, and
 * the cancellation token is passed through unchanged.
 */
using System.Collections.Generic;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Infrastructure.Server.Repositories.Symbols
{
    public partial class SymbolRepository
    {
        #region ISymbolRepository

        /// <summary>
        /// Symbols already loaded come from the storage; the rest are asked for from the server in
        /// one request.
        /// </summary>
        public IPromise<GetSeveralSymbolModelsPromiseResult> GetSeveralSymbolModelsByIds(IEnumerable<long> symbolIds,
            IPublicCancellationToken cancellationToken)
        {
            // Main thread only; the assert runs before the storage or the loader is touched.
            ThreadAssert.IsMain();

            // symbol.Id is the key selector, matching the by-id probe and the by-id loader.
            return GetSymbols(symbolIds, _loadedSymbolStorage.TryGetLoadedSymbolById, _symbolByIdLoader.GetOrLoadSymbols,
                symbol => symbol.Id, cancellationToken);
        }

        /// <summary>
        /// The single-name lookup shares the by-name probe and loader with
        /// GetSeveralSymbolModelsByNames but takes the one-symbol path.
        /// </summary>
        public IPromise<GetSymbolModelPromiseResult> GetSymbolModelByName(string symbolName,
            IPublicCancellationToken cancellationToken)
        {
            return GetSymbolByAlias(symbolName, _loadedSymbolStorage.TryGetLoadedSymbolByName,
                _symbolByNameLoader.GetOrLoadSymbols, symbol => symbol.Name, cancellationToken);
        }

        public IPromise<GetSeveralSymbolModelsPromiseResult> GetSeveralSymbolModelsByNames(IEnumerable<string> symbolNames,
            IPublicCancellationToken cancellationToken)
        {
            // The same main-thread assert as the by-id batch lookup, run before any storage read.
            ThreadAssert.IsMain();

            return GetSymbols(symbolNames, _loadedSymbolStorage.TryGetLoadedSymbolByName, _symbolByNameLoader.GetOrLoadSymbols,
                symbol => symbol.Name, cancellationToken);
        }

        /// <summary>
        /// Each alias lookup pairs its own storage probe, its own loader and its own alias
        /// property, so the two alias kinds are never mixed.
        /// </summary>
        public IPromise<GetSymbolModelPromiseResult> GetSymbolByTradingCentralAlias(string symbolAlias,
            IPublicCancellationToken cancellationToken)
        {
            return GetSymbolByAlias(symbolAlias, _loadedSymbolStorage.TryGetLoadedSymbolByTradingCentralAlias,
                _symbolByTradingCentralLoader.GetOrLoadSymbols, symbol => symbol.TradingCentralAlias, cancellationToken);
        }

        public IPromise<GetSymbolModelPromiseResult> GetSymbolByAutochartistAlias(string symbolAlias,
            IPublicCancellationToken cancellationToken)
        {
            return GetSymbolByAlias(symbolAlias, _loadedSymbolStorage.TryGetLoadedSymbolByAutochartistAlias,
                _symbolByAutochartistAliasLoader.GetOrLoadSymbols, symbol => symbol.AutochartistAlias, cancellationToken);
        }

        #endregion
    }
}
