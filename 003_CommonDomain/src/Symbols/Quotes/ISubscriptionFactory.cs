using Common.Domain.Promises;

namespace Common.Domain.Symbols.Quotes
{
    /// <summary>
    /// Creates subscriptions with an unsubscribe event for a key type. One overload takes an
    /// existing subscribed promise and the other does not.
    /// </summary>
    public interface ISubscriptionFactory <TSubscriptionKey> where TSubscriptionKey : ISubscriptionKey
    {
        ISubscriptionWithEvent<TSubscriptionKey> Create(TSubscriptionKey subscriptionKey);
        ISubscriptionWithEvent<TSubscriptionKey> Create(TSubscriptionKey subscriptionKey, IPromise<PromiseResult>subscribedEvent);
    }
}
