/*
 * Reorders a watchlist so the tutorial symbol comes first while the tutorial is on a symbol-list
 * step. Whether to filter is read synchronously from a value source, and the symbol itself is
 * fetched asynchronously from configuration.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Tutorial;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Single, typeof(IFilterWatchlistForTutorialService))]
    public class FilterWatchlistForTutorialService : IFilterWatchlistForTutorialService
    {
        private readonly ISymbolForTutorialFromConfigurationProvider _symbolForTutorialFromConfigurationProvider;
        private readonly IShouldFilterWatchlistForTutorialValueSource _shouldFilterWatchlistForTutorialValueSource;

        public FilterWatchlistForTutorialService(ISymbolForTutorialFromConfigurationProvider symbolForTutorialFromConfigurationProvider, 
            IShouldFilterWatchlistForTutorialValueSource shouldFilterWatchlistForTutorialValueSource)
        {
            _symbolForTutorialFromConfigurationProvider = symbolForTutorialFromConfigurationProvider;
            _shouldFilterWatchlistForTutorialValueSource = shouldFilterWatchlistForTutorialValueSource;
        }

        public async Task<string[]> Filter(string[] symbolNames, IPublicCancellationToken publicCancellationToken)
        {
            // The flag is read once, before any await, so a step change during the symbol fetch
            // does not stop a reorder already under way.
            var shouldFilterWatchlist = _shouldFilterWatchlistForTutorialValueSource.Value;
            if (!shouldFilterWatchlist)
            {
                // Returns the same array instance, not a copy.
                return symbolNames;
            }

            var symbolForTutorial = await _symbolForTutorialFromConfigurationProvider.Get(publicCancellationToken);
            if (symbolForTutorial == null)
            {
                // A null symbol leaves the watchlist as given.
                return symbolNames;
            }

            var result = new List<string> { symbolForTutorial.Name };
            // Every copy of the tutorial name is removed from the rest, and the other names keep
            // their order. For example, ["A","B","C"] with tutorial symbol "B" gives
            // ["B","A","C"]. If "B" is absent, the result has one more entry than the input.
            result.AddRange(symbolNames.Where(n => n != symbolForTutorial.Name));
            return result.ToArray();
        }
    }
}
