/*
 * Repository filter that keeps only light symbols whose IsEnabled flag is set; nothing else
 * affects the match.
 */
using System;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Symbols;

namespace Common.Infrastructure.Server.Symbol
{
    public class EnabledLightSymbolsFilter : IRepositoryItemsFilter<ILightSymbol>
    {
        public bool MatchesTheFilter(ILightSymbol item)
        {
            return item.IsEnabled;
        }

        public event Action Changed;
    }
}
