/*
 * Handle given to a subscriber: it holds the key and a promise that tells when the subscription is
 * in effect. Unsubscribe raises Unsubscribed once, with the handle and its key, so the owner can
 * release its counts. A second call raises nothing; it logs a warning and passes the same message
 * to the dev-fail service. Unsubscribe must run on the main thread.
 */
using System;
using Common.Domain.Promises;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading.Asserts;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

namespace Common.Domain.Symbols.Quotes
{
  public class SubscriptionWithEvent<TSubscriptionKey> : ISubscriptionWithEvent<TSubscriptionKey> where TSubscriptionKey: ISubscriptionKey
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SubscriptionWithEvent<TSubscriptionKey>));
    private readonly TSubscriptionKey _subscriptionKey;
    private readonly IDevFailService _devFailService;
    private Boolean _wasUnsubscribed;

    public event Action<ISubscriptionWithEvent<TSubscriptionKey>, TSubscriptionKey> Unsubscribed;

    public SubscriptionWithEvent(TSubscriptionKey subscriptionKey, IDevFailService devFailService)
    {
      _subscriptionKey = subscriptionKey;
      _devFailService = devFailService;
      // The promise is built with a Success result, for subscriptions that have nothing to wait
      // for.
      SubscribedEvent = new Promise<PromiseResult>(PromiseResult.Success);
    }

    public SubscriptionWithEvent(TSubscriptionKey subscriptionKey, [NotNull] IPromise<PromiseResult> subscribedEvent, IDevFailService devFailService)
    {
      _subscriptionKey = subscriptionKey;
      _devFailService = devFailService;
      SubscribedEvent = subscribedEvent;
    }

    public IPromise<PromiseResult> SubscribedEvent { get; }

    public void Unsubscribe()
    {
      ThreadAssert.IsMain();

      if (_wasUnsubscribed)
      {
        var message =
          $"Could not unsubscribe second time from [{typeof(TSubscriptionKey)}] with event: [{SubscribedEvent.GetType()}] and id: {_subscriptionKey.GetStringRepresentationForLogger()}";
        _logger.Warn(message);
        _devFailService.FailIfNeeded(message);
        return;
      }

      // The flag is set before raising, so a handler that calls Unsubscribe again takes the
      // warning path instead of raising the event twice.
      _wasUnsubscribed = true;

      Unsubscribed.Raise(this, _subscriptionKey);
    }
  }
}
