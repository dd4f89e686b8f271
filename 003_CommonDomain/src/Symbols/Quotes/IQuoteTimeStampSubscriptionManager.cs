/*
 * Subscribes to the quote timestamps of a symbol id; the returned subscription is annotated as
 * never null.
 */
using JetBrains.Annotations;

namespace Common.Domain.Symbols.Quotes
{
    public interface IQuoteTimeStampSubscriptionManager
    {
        [NotNull]
        ISubscription Subscribe(long symbolId);
    }
}
