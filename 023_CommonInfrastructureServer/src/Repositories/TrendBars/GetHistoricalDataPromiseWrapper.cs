/*
 * Wraps one historical-data promise so that a queue sees a single Finished event. Finished is
 * raised when the promise completes or is cancelled. It is also raised without beginning the
 * promise if the token was already cancelled when Start was called.
 */
using System;
using System.Threading;
using Common.Domain.Promises;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Repositories.TrendBars
{
  public class GetHistoricalDataPromiseWrapper : IGetHistoricalDataPromiseWrapper
  {
    private readonly CancellationToken _cancellationToken;
    private readonly IGetHistoricalDataFromServerPromise<PromiseResult> _promise;

    public GetHistoricalDataPromiseWrapper(IGetHistoricalDataFromServerPromise<PromiseResult> promise, CancellationToken cancellationToken)
    {
      _promise = promise;
      _cancellationToken = cancellationToken;

      _promise.Cancelled += OnCancelled;
      _promise.Completed += OnCompleted;
    }

    public void Start()
    {
      // A token that is already cancelled skips Begin entirely and reports Finished straight away,
      // on the caller's stack.
      if (_cancellationToken.IsCancellationRequested)
      {
        Finished.Raise(this);
        return;
      }

      _promise.Begin();
    }

    public event Action<IGetHistoricalDataPromiseWrapper> Finished;

    private void OnCompleted(PromiseResult result)
    {
      UnsubscribeAndRaiseFinished();
    }

    private void OnCancelled()
    {
      UnsubscribeAndRaiseFinished();
    }

    /// <summary>
    /// Unsubscribes before raising Finished, so a later Completed or Cancelled from the same
    /// promise cannot raise Finished a second time.
    /// </summary>
    private void UnsubscribeAndRaiseFinished()
    {
      _promise.Cancelled -= OnCancelled;
      _promise.Completed -= OnCompleted;
      Finished.Raise(this);
    }
  }
}
