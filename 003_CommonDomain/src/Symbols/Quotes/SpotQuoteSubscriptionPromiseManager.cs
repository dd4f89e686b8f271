/*
 * Tracks main-thread promises that complete when all of their symbol ids are subscribed. Each
 * promise is indexed under every id it waits for and owns a cancellation token source. It
 * completes in Create when every id is already subscribed, or later in RaiseSucceeded. Completion
 * schedules a cleanup that cancels and disposes the token source and removes the promise from
 * every id's set. Cancel and Clear run the same cleanup directly.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Async;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Symbols.Quotes
{
  [Export(InstanceKind.PerDependency, typeof(ISpotQuoteSubscriptionPromiseManager))]
  public class SpotQuoteSubscriptionPromiseManager : ISpotQuoteSubscriptionPromiseManager
  {
    private readonly ICancellationTokenSourceFactory _cancellationTokenSourceFactory;
    private readonly IIsSymbolSubscribedProvider _isSymbolSubscribedProvider;
    private readonly IMainThreadDispatcher _mainThreadDispatcher;
    private readonly IPromiseFactory _promiseFactory;
    /// <summary>
    /// Promise to the token source created with it; the entry is removed when the promise is
    /// cleaned up.
    /// </summary>
    private readonly Dictionary<Promise<PromiseResult>, System.Threading.CancellationTokenSource> _cancellationTokenSources = new Dictionary<Promise<PromiseResult>, System.Threading.CancellationTokenSource>();
    /// <summary>
    /// Symbol id to the promises waiting on it; a promise for [1, 2] appears in both sets.
    /// </summary>
    private readonly Dictionary<long, ICollection<Promise<PromiseResult>>> _subscribedEvents =
      new Dictionary<long, ICollection<Promise<PromiseResult>>>();

    public SpotQuoteSubscriptionPromiseManager(
      IPromiseFactory promiseFactory,
      IIsSymbolSubscribedProvider isSymbolSubscribedProvider,
      ICancellationTokenSourceFactory cancellationTokenSourceFactory,
      IMainThreadDispatcher mainThreadDispatcher)
    {
      _promiseFactory = promiseFactory;
      _isSymbolSubscribedProvider = isSymbolSubscribedProvider;
      _cancellationTokenSourceFactory = cancellationTokenSourceFactory;
      _mainThreadDispatcher = mainThreadDispatcher;
    }

    public void Clear()
    {
      ThreadAssert.IsMain();

      // Cleans up every tracked promise, then drops all id entries.
      Cancel(_subscribedEvents.Keys);

      _subscribedEvents.Clear();
    }

    public void RaiseSucceeded(IEnumerable<long> symbolIds)
    {
      ThreadAssert.IsMain();

      foreach (var symbolId in symbolIds.ToArray())
      {
        ICollection<Promise<PromiseResult>> promises;
        if (!_subscribedEvents.TryGetValue(symbolId, out promises))
          continue;

        foreach (var promise in promises.ToArray())
        {
          // Promises that are already completed are skipped, so RaiseCompleted is never called
          // twice on one promise.
          // A promise also listed under another id that is not yet subscribed keeps waiting.
          if (!promise.IsCompleted && !_subscribedEvents.Any(pair => pair.Key != symbolId &&
                pair.Value.Contains(promise) && !_isSymbolSubscribedProvider.IsSubscribed(pair.Key)))
            promise.RaiseCompleted(PromiseResult.Success);
        }

        // The set is emptied even for promises still waiting on other ids. For example, promise P
        // on [1, 2] with only 1 subscribed stays under 2, and RaiseSucceeded([2]) then finds no
        // other set holding P and completes it.
        promises.Clear();
      }
    }

    public void Cancel(IEnumerable<long> symbolIds)
    {
      ThreadAssert.IsMain();

      foreach (var symbolId in symbolIds.ToArray())
      {
        ICollection<Promise<PromiseResult>> promises;
        if (!_subscribedEvents.TryGetValue(symbolId, out promises))
          continue;

        foreach (var promise in promises.ToArray())
        {
          // Cleanup also removes the promise from the sets of the promise's other ids; the emptied
          // sets stay as keys.
          CleanupCompletedPromise(promise);
        }
      }
    }

    public IPromise<PromiseResult> Create(IEnumerable<long> symbolIds)
    {
      ThreadAssert.IsMain();

      var cancellationTokenSource = _cancellationTokenSourceFactory.Create();
      var promise = _promiseFactory.Create<PromiseResult>(cancellationTokenSource.Token);

      // Cleanup is dispatched asynchronously, so a completed promise stays in the maps until it
      // runs; RaiseSucceeded skips it meanwhile via IsCompleted.
      promise.OnCompleted(result => _mainThreadDispatcher.ExecuteAsync(() => CleanupCompletedPromise(promise)));

      _cancellationTokenSources.Add(promise, cancellationTokenSource);

      // Stays true only if every id is already subscribed; an empty id list leaves it true, so the
      // promise completes at once.
      var complete = true;
      foreach (var symbolId in symbolIds)
      {
        complete = complete && _isSymbolSubscribedProvider.IsSubscribed(symbolId);

        ICollection<Promise<PromiseResult>> promises;
        if (_subscribedEvents.TryGetValue(symbolId, out promises))
        {
          promises.Add(promise);
        }
        else
        {
          _subscribedEvents.Add(symbolId, new HashSet<Promise<PromiseResult>>()
          {
            promise
          });
        }
      }

      // Registration above happens first, so the cleanup started by completion finds and removes
      // the entries.
      if (complete)
        promise.RaiseCompleted(PromiseResult.Success);

      return promise;
    }

    private void CleanupCompletedPromise(Promise<PromiseResult> promise)
    {
      ThreadAssert.IsMain();

      System.Threading.CancellationTokenSource cancellationTokenSource;
      if (_cancellationTokenSources.TryGetValue(promise, out cancellationTokenSource))
      {
        cancellationTokenSource.CancelAndDispose();
        _cancellationTokenSources.Remove(promise);
      }

      // Scans every id's set, since the promise is not mapped back to its ids.
      foreach (var value in _subscribedEvents.Values)
      {
        value.Remove(promise);
      }
    }
  }
}
