/*
 * Decides whether a set of dynamic watchlist models matches a set of hub cloud watchlists. Both
 * collections must be non-null and the same size, and each model must find a watchlist with the
 * same key whose version and symbol order agree.
 */
using Common.Domain.CId.Watchlist;
using Core.Container.Attributes;
using System.Collections.Generic;
using System.Linq;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    [Export(InstanceKind.Single, typeof(IHubCloudWatchlistsEqualer))]
    public class HubCloudWatchlistsEqualer : IHubCloudWatchlistsEqualer
    {
        public bool AreEqualTo(IEnumerable<IDynamicWatchlistModel> source, IEnumerable<HubCloudWatchlist> target)
        {
            if (source == null || target == null)
            {
                return false;
            }

            if (source.Count() != target.Count())
            {
                return false;
            }

            foreach (var dynamicWatchlistModel in source)
            {
                // Matching takes the first target with the key, so duplicate source keys can all
                // match the same target entry.
                var hubCloudWatchlist = target.FirstOrDefault(t => t.Key == dynamicWatchlistModel.Key);

                if (hubCloudWatchlist == null || !AreEqualTo(dynamicWatchlistModel, hubCloudWatchlist))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool AreEqualTo(IDynamicWatchlistModel source, HubCloudWatchlist target)
        {
            if (!Equals(source.Version, target.Version))
            {
                return false;
            }

            var tmpSymbols = target.Symbols?.Select(item => item.SymbolName);

            // Symbols are compared in order and only when both sides have a list. For example, A,B
            // against B,A is unequal, while a null list on either side passes.
            if (source.Symbols != null && tmpSymbols != null &&
                !source.Symbols.SequenceEqual(tmpSymbols))
            {
                return false;
            }

            return true;
        }
    }
}
