/*
 * Rebuilds the symbol-based lists of the blotter filter from the watchlist. It waits until the
 * watchlist symbols and three repositories are ready. It keeps the TradingCentralAlias and
 * AutochartistAlias values found both on watchlist symbols and in the alias repository, collects
 * base and quote asset names, and sends the three lists as one partial filter update whose bool it
 * returns. The Export attribute registers it as a single shared instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.Infrastructure.Server.Repositories.SymbolAliases;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Watchlist;

namespace Mobile.Domain.Blotter.Filter.Update
{
    [Export(InstanceKind.Single, typeof (IUpdateSymbolsInBlotterFilterService))]
    public class UpdateSymbolsInBlotterFilterService : IUpdateSymbolsInBlotterFilterService
    {
        private readonly IAllWatchlistSymbolRepository _allWatchlistSymbolRepository;
        private readonly IBlotterFilterPartialUpdateService _blotterFilterPartialUpdateService;
        private readonly IBlotterFilterRepository _filterRepository;
        private readonly ILazySymbolAliasesRepository _lazySymbolAliasesRepository;

        public UpdateSymbolsInBlotterFilterService(
            IBlotterFilterRepository filterRepository,
            IBlotterFilterPartialUpdateService blotterFilterPartialUpdateService,
            IAllWatchlistSymbolRepository allWatchlistSymbolRepository,
            ILazySymbolAliasesRepository lazySymbolAliasesRepository
        )
        {
            _filterRepository = filterRepository;
            _blotterFilterPartialUpdateService = blotterFilterPartialUpdateService;
            _allWatchlistSymbolRepository = allWatchlistSymbolRepository;
            _lazySymbolAliasesRepository = lazySymbolAliasesRepository;
        }

        public async Task<bool> UpdateSymbolsAsync(IPublicCancellationToken cancellationToken)
        {
            // Alias loading is requested before the waits below, which include the alias
            // repository's ReadyAsync, so Items is read only after that completes.
            _lazySymbolAliasesRepository.LoadSymbolAliasesIfNeeded();

            // Kept in a variable so its result can be taken after WhenAll; awaiting it again does
            // not refetch.
            Task<IReadOnlyCollection<ISymbol>> tryGetSymbolsAsync = _allWatchlistSymbolRepository.TryGetSymbolsAsync(cancellationToken);

            // All four tasks must finish before any list is built; if one faults or is cancelled,
            // the await rethrows and no update is sent.
            await Task.WhenAll(
                tryGetSymbolsAsync,
                _filterRepository.ReadyAsync(cancellationToken),
                _blotterFilterPartialUpdateService.ReadyAsync(cancellationToken),
                _lazySymbolAliasesRepository.ReadyAsync(cancellationToken)
                );

            IReadOnlyCollection<ISymbol> symbols = await tryGetSymbolsAsync;

            // Intersect keeps each alias once, in watchlist order, and only if the repository has
            // it too: watchlist aliases A, B, empty, B against repository B, C give just B.
            string[] tradingCentralAliases = SelectNonEmptyValues(symbols, s => s.TradingCentralAlias)
                .Intersect(SelectNonEmptyValues(_lazySymbolAliasesRepository.Items, s => s.TradingCentralAlias))
                .ToArray();
            string[] autochartistAliases = SelectNonEmptyValues(symbols, s => s.AutochartistAlias)
                .Intersect(SelectNonEmptyValues(_lazySymbolAliasesRepository.Items, s => s.AutochartistAlias))
                .ToArray();
            string[] assetNames = SelectAssetNames(symbols);

            // The three lists fill the last three arguments after three nulls, and the bool from
            // UpdateFilterAsync is returned unchanged.
            var request = new PartialUpdateFilterRequest(null, null, null, tradingCentralAliases, autochartistAliases, assetNames);
            return await _blotterFilterPartialUpdateService.UpdateFilterAsync(request, cancellationToken);
        }

        /// <summary>
        /// Base names come before quote names, and duplicates keep their first position, so EUR/USD
        /// and GBP/USD yield EUR, GBP, USD. Names that HasChars rejects are dropped.
        /// </summary>
        private static string[] SelectAssetNames(IReadOnlyCollection<ISymbol> symbols)
        {
            IEnumerable<string> baseAssetName = symbols.Select(s => s.BaseAsset.Name);
            IEnumerable<string> quoteAssetName = symbols.Select(s => s.QuoteAsset.Name);

            return baseAssetName
                .Concat(quoteAssetName)
                .Where(name => name.HasChars())
                .Distinct()
                .ToArray();
        }

        /// <summary>
        /// Lazily projects each item through aliasGetter and drops values that HasChars rejects;
        /// nothing runs until Intersect enumerates the result.
        /// </summary>
        private static IEnumerable<string> SelectNonEmptyValues<T>(IEnumerable<T> symbols, Func<T, string> aliasGetter)
        {
            return symbols
                .Select(aliasGetter)
                .Where(alias => alias.HasChars());
        }
    }
}
