/*
 * Creates SubscriptionWithEvent handles for a key and passes on the dev-fail service. Without a
 * promise, the handle gets its own promise built with a Success result, so callers need not wait.
 * With a promise, it uses the promise given, which completes when the subscription is confirmed.
 */
using Common.Domain.Promises;
using Core.Framework.Extension.Application;

namespace Common.Domain.Symbols.Quotes
{
  public class SubscriptionFactory<TSubscriptionKey> : ISubscriptionFactory<TSubscriptionKey> where TSubscriptionKey: ISubscriptionKey
  {
    private readonly IDevFailService _devFailService;

    public SubscriptionFactory(IDevFailService devFailService)
    {
      _devFailService = devFailService;
    }

    public ISubscriptionWithEvent<TSubscriptionKey> Create(TSubscriptionKey subscriptionKey)
    {
      return new SubscriptionWithEvent<TSubscriptionKey>(subscriptionKey, _devFailService);
    }

    public ISubscriptionWithEvent<TSubscriptionKey> Create(TSubscriptionKey subscriptionKey, IPromise<PromiseResult> subscribedEvent)
    {
      return new SubscriptionWithEvent<TSubscriptionKey>(subscriptionKey, subscribedEvent, _devFailService);
    }
  }
}
