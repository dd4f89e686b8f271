/*
 * Reference-counts quote subscriptions per symbol id on the main thread. The first subscriber to
 * an id makes the quote service subscribe, and the last release makes it unsubscribe. Each
 * returned subscription holds a key of its ids and the current context id, plus a promise from the
 * promise manager that completes when the service reports the ids subscribed. When the
 * communicator stops being ready, the context id advances and all counts are dropped, so releases
 * of older subscriptions are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Symbols.Quotes
{
  [Export(InstanceKind.Single, typeof(ISpotQuoteSubscriptionManager))]
  public class SpotQuoteSubscriptionManager : ISpotQuoteSubscriptionManager, IDisposable
  {
    private readonly IServerCommunicator _communicator;
    private readonly ISubscriptionContextIdProvider _contextIdProvider;
    private readonly IQuoteSubscriptionService _quoteSubscriptionService;
    private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;
    private readonly Lazy<IQuotesUpdatingService> _quotesUpdatingService;
    private readonly ISubscriptionFactory<SymbolSubscriptionKey> _spotQuotesSubscriptionFactory;
    private readonly ISpotQuoteSubscriptionPromiseManager _spotQuoteSubscriptionPromiseManager;
    /// <summary>
    /// One symbol object per id present in _subscribers, kept in first-subscribe order for
    /// GetSubscribedSymbols.
    /// </summary>
    private readonly List<ISymbol> _subscribedSymbols = new List<ISymbol>();
    /// <summary>
    /// Symbol id to number of live subscriptions that include it; an id is present only while its
    /// count is at least 1.
    /// </summary>
    private readonly Dictionary<long, int> _subscribers = new Dictionary<Int64, Int32>();
    private Boolean _isDisposed;

    public SpotQuoteSubscriptionManager(
      ISubscriptionFactory<SymbolSubscriptionKey> spotQuotesSubscriptionFactory,
      IQuoteSubscriptionService quoteSubscriptionService,
      IServerCommunicator communicator,
      IFactory<ISubscriptionContextIdProvider> contextIdProviderFactory,
      IShowDevelopmentFeatures showDevelopmentFeatures,
      IFactory<ISpotQuoteSubscriptionPromiseManager> spotQuoteSubscriptionPromiseManagerFactory,
      Lazy<IQuotesUpdatingService> quotesUpdatingService)
    {
      ThreadAssert.IsMain();

      _spotQuotesSubscriptionFactory = spotQuotesSubscriptionFactory;
      _quoteSubscriptionService = quoteSubscriptionService;
      _communicator = communicator;
      _showDevelopmentFeatures = showDevelopmentFeatures;
      _quotesUpdatingService = quotesUpdatingService;
      _spotQuoteSubscriptionPromiseManager = spotQuoteSubscriptionPromiseManagerFactory.Create();
      _contextIdProvider = contextIdProviderFactory.Create();

      // Loss of readiness resets all counts, and the service's Subscribed event completes waiting
      // promises.
      _communicator.IsReadyChanged += OnClearSymbolSubscriptionNeeded;
      _quoteSubscriptionService.Subscribed += OnSpotQuoteSubscribed;
    }

    public ISubscription SubscribeToSymbols(IEnumerable<ISymbol> symbols)
    {
      ThreadAssert.IsMain();

      // The updating service is lazy, so it is created and initialized only on the first
      // subscribe.
      _quotesUpdatingService.Value.EnsureInitialized();

      // Keys is a live view of the dictionary, not a copy, so it shows the counts' keys as they
      // are when it is read.
      var subscribedBefore = _subscribers.Keys;
      var symbolArray = symbols.ToArray();
      var symbolIds = GetIdsForSymbols(symbolArray);

      if (_showDevelopmentFeatures.ShowTestTools && !_communicator.IsReady)
      {
        _logger.Trace("Must be created subscription to: {0}. Subscribed to: {1}. But ReadyMonitor.IsReady: {2}",
          String.Join(",", symbolIds), String.Join(",", subscribedBefore), _communicator.IsReady);
      }

      // No counting happens here: the key gets the invalid context id and no promise, and
      // Unsubscribed is not hooked, so releasing this subscription changes nothing.
      if (_isDisposed || !_communicator.IsReady)
      {
        var invalidContextId = _contextIdProvider.GetInvalidContextId();
        return _spotQuotesSubscriptionFactory.Create(new SymbolSubscriptionKey(symbolIds, invalidContextId));
      }

      var symbolsCreateSubscription = new List<ISymbol>();
      // A repeated id counts once per occurrence; for example, [5, 5] on an empty map gives 5:2,
      // and the key holds both entries, so the release decrements twice.
      foreach (var symbol in symbolArray)
      {
        if (_subscribers.ContainsKey(symbol.Id))
          _subscribers[symbol.Id]++;
        else
        {
          _subscribers.Add(symbol.Id, 1);
          _subscribedSymbols.Add(symbol);
          symbolsCreateSubscription.Add(symbol);
        }
      }

      if (symbolsCreateSubscription.Any())
      {
        // Only ids that went from zero to one subscriber are sent to the service.
        _quoteSubscriptionService.SubscribeTo(GetIdsForSymbols(symbolsCreateSubscription));

        if (_showDevelopmentFeatures.ShowTestTools)
        {
          _logger.Trace("Created subscription to: {0}. Subscribed to: {1}",
            String.Join(",", symbolIds), String.Join(",", subscribedBefore));
        }
      }

      var contextId = _contextIdProvider.GetContextId();
      // The promise covers every requested id, including ones already subscribed earlier, so it
      // can complete at once if the service has already confirmed all of them.
      var subscribeEvent = _spotQuoteSubscriptionPromiseManager.Create(symbolIds);
      var key = new SymbolSubscriptionKey(symbolIds, contextId);
      var subscription = _spotQuotesSubscriptionFactory.Create(key, subscribeEvent);
      // The handler detaches itself in RemoveSubscription, so each subscription is released once.
      subscription.Unsubscribed += RemoveSubscription;

      return subscription;
    }

    public IList<ISymbol> GetSubscribedSymbols()
    {
      ThreadAssert.IsMain();

      // Returns a copy, so callers cannot change the internal list.
      return _subscribedSymbols.ToList();
    }

    private void OnSpotQuoteSubscribed(long[] symbolIds)
    {
      _spotQuoteSubscriptionPromiseManager.RaiseSucceeded(symbolIds);
    }

    private void OnClearSymbolSubscriptionNeeded()
    {
      ThreadAssert.IsMain();

      // Acts only on the change to not ready; the new context id makes every earlier key stale, so
      // RemoveSubscription ignores it. Pending promises are cancelled, but no UnsubscribeFrom is
      // sent.
      if (_communicator.IsReady)
        return;

      _contextIdProvider.Increase();

      _subscribers.Clear();
      _spotQuoteSubscriptionPromiseManager.Clear();

      _subscribedSymbols.Clear();
    }

    private static long[] GetIdsForSymbols(IEnumerable<ISymbol> symbols)
    {
      return symbols.Select(symbol => symbol.Id).ToArray();
    }

    private void RemoveSubscription(ISubscriptionWithEvent<SymbolSubscriptionKey> spotQuotesSubscription, SymbolSubscriptionKey subscriptionKey)
    {
      ThreadAssert.IsMain();

      spotQuotesSubscription.Unsubscribed -= RemoveSubscription;

      // Disposed, or made before the last readiness reset: the counts were already dropped, so
      // nothing is decremented.
      if (_isDisposed || subscriptionKey.ContextId != _contextIdProvider.GetContextId())
        return;

      var symbolIds = subscriptionKey.SymbolIds;
      var symbolsDestroySubscription = new List<long>();

      // Ids missing from the map are skipped. For example, counts {5:2, 7:1} and key [5, 7] leave
      // {5:1}, and 7 is removed and unsubscribed.
      foreach (var symbolId in symbolIds.Where(s => _subscribers.ContainsKey(s)))
      {
        _subscribers[symbolId]--;

        if (_subscribers[symbolId] == 0)
        {
          _subscribers.Remove(symbolId);
          var symbol = _subscribedSymbols.FirstOrDefault(x => x.Id == symbolId);
          _subscribedSymbols.Remove(symbol);
          symbolsDestroySubscription.Add(symbolId);
        }
      }

      if (_showDevelopmentFeatures.ShowTestTools)
      {
        _logger.Trace("Removed subscription to: {0}. Subscribed to: {1}",
          String.Join(",", symbolIds), String.Join(",", _subscribers.Select(s => s.Key+":"+s.Value)));
      }

      if (symbolsDestroySubscription.Any())
      {
        // Waiting promises for dropped ids are cleaned up before the service is told to
        // unsubscribe.
        _spotQuoteSubscriptionPromiseManager.Cancel(symbolsDestroySubscription);
        _quoteSubscriptionService.UnsubscribeFrom(symbolsDestroySubscription.ToArray());
      }
    }

    public void Dispose()
    {
      ThreadAssert.IsMain();

      // After this, new subscriptions get the invalid context and releases are ignored;
      // server-side subscriptions are left as they are.
      _quoteSubscriptionService.Subscribed -= OnSpotQuoteSubscribed;
      _communicator.IsReadyChanged -= OnClearSymbolSubscriptionNeeded;
      _spotQuoteSubscriptionPromiseManager.Clear();
      _isDisposed = true;
    }

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SpotQuoteSubscriptionManager));
  }

  public static class SpotQuoteSubscriptionManagerExtension
  {
    /// <summary>
    /// Single-symbol form of SubscribeToSymbols.
    /// </summary>
    public static ISubscription SubscribeToSymbol(this ISpotQuoteSubscriptionManager manager, ISymbol symbol)
    {
      return manager.SubscribeToSymbols(symbol.AsArray());
    }
  }
}
