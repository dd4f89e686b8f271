/*
 * Throttles historical-data loads. Each promise is wrapped and appended to a queue, and wrappers
 * are started in arrival order, with at most _maxInProgressCount running at a time. A wrapper's
 * Finished event frees its slot and starts the next queued one. The caller gets its own promise
 * back and watches it directly.
 */
using System.Collections.Generic;
using System.Threading;
using Common.Domain.Promises;
using Core.Framework.Extension.Threading;

namespace Common.Infrastructure.Server.Repositories.TrendBars
{
  public abstract class GetHistoricalDataQueueService<T> : IGetHistoricalDataQueueService<T>
    where T : PromiseResult
  {
    private readonly int _maxInProgressCount;
    private readonly IGetHistoricalDataPromiseWrapperFactory _promiseWrapperFactory;
    /// <summary>
    /// Started wrappers; its size is what gets compared against the limit.
    /// </summary>
    private readonly ISet<IGetHistoricalDataPromiseWrapper> _inProgressWrappers = new HashSet<IGetHistoricalDataPromiseWrapper>();
    /// <summary>
    /// Wrappers that are waiting to start, oldest first.
    /// </summary>
    private readonly IList<IGetHistoricalDataPromiseWrapper> _queue = new List<IGetHistoricalDataPromiseWrapper>();

    protected GetHistoricalDataQueueService(int maxInProgressCount, IGetHistoricalDataPromiseWrapperFactory promiseWrapperFactory)
    {
      _maxInProgressCount = maxInProgressCount;
      _promiseWrapperFactory = promiseWrapperFactory;
    }

    public IGetHistoricalDataFromServerPromise<T> LoadInQueue(IGetHistoricalDataFromServerPromise<T> promise, CancellationToken cancellationToken)
    {
      var wrapper = _promiseWrapperFactory.Create(promise, cancellationToken);
      wrapper.Finished += OnFinished;
      _queue.Add(wrapper);
      TryWork();

      return promise;
    }

    private void OnFinished(IGetHistoricalDataPromiseWrapper promiseWrapper)
    {
      promiseWrapper.Finished -= OnFinished;
      _inProgressWrappers.Remove(promiseWrapper);
      _queue.Remove(promiseWrapper);
      TryWork();
    }

    private void TryWork()
    {
      if (_queue.Count == 0)
        return;

      // A limit of zero or less means no wrapper ever starts.
      if (_inProgressWrappers.Count >= _maxInProgressCount)
        return;

      var wrapper = _queue[0];
      _queue.RemoveAt(0);

      _inProgressWrappers.Add(wrapper);
      // Start can raise Finished synchronously when the token is already cancelled. That re-enters
      // OnFinished and TryWork before this call returns, so the next queued wrapper starts
      // immediately.
      wrapper.Start();
    }
  }
}
