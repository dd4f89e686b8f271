/*
 * Subscription handle whose promise reports the subscription result; it also offers Unsubscribe.
 */
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Quotes
{
    public interface ISubscription
    {
        IPromise<PromiseResult> SubscribedEvent { get; }

        void Unsubscribe();
    }
}
