/*
 * Subscribes to spot quotes for a set of non-null symbols and returns one non-null subscription;
 * it can also list the subscribed symbols.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Common.Domain.Symbols.Quotes
{
    public interface ISpotQuoteSubscriptionManager
    {
        [NotNull]
        ISubscription SubscribeToSymbols([ItemNotNull] IEnumerable<ISymbol> symbols);

        IList<ISymbol> GetSubscribedSymbols();
    }
}
