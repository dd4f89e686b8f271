/*
 * Combines a list of promises into one promise whose result holds the inner results in the order
 * of the input list. The constructor subscribes to each inner promise with its index captured.
 * Each completion stores its result at that index and increments a counter. When the counter
 * reaches the list size, the combined promise completes, and it succeeds only if every inner
 * result succeeded. The static MultiPromise class only forwards to that constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Promises
{
    [Obsolete("Use async await instead")]
    public class MultiPromise
    {
        public static MultiPromise<T> CreateFrom<T>(IList<IPromise<T>> promises) where T : PromiseResult
        {
            return new MultiPromise<T>(promises, CancellationToken.None);
        }

        public static MultiPromise<T> CreateFrom<T>(IList<IPromise<T>> promises, CancellationToken cancellationToken) where T : PromiseResult
        {
            return new MultiPromise<T>(promises, cancellationToken);
        }
    }

    public class MultiPromise<TResult> : Promise<MultiPromiseResult<TResult>>, IMultiPromise<TResult> where TResult : PromiseResult
    {
        private readonly ICollection<IPromise<TResult>> _promises;
        private readonly TResult[] _results;
        private int _resultsCount;

        [Obsolete("Use async await instead")]
        public MultiPromise(IList<IPromise<TResult>> promises, CancellationToken cancellationToken) : base(cancellationToken)
        {
            _promises = promises;
            _results = new TResult[promises.Count];
            // An empty list completes immediately with success and a zero-length array, since no
            // callback would ever increment the counter.
            if (_promises.IsEmpty())
            {
                RaiseCompleted(new MultiPromiseResult<TResult>(true, _results));
            }
            else
            {
                for (var i = 0; i < promises.Count; i += 1)
                {
                    // A for-loop variable is shared across iterations, so capturing i itself would
                    // make every callback see promises.Count instead of its own index.
                    var position = i;
                    promises[position].OnCompleted(result => OnPromiseCompleted(position, result));
                }
            }
        }

        [Obsolete("Use async await instead")]
        public MultiPromise(IList<IPromise<TResult>> promises, IPublicCancellationToken publicCancellationToken) : this(promises, publicCancellationToken.SystemThreadingToken)
        {
        }

        private void OnPromiseCompleted(int position, TResult result)
        {
            _results[position] = result;
            IncreaseCountAndTryToComplete();
        }

        private void IncreaseCountAndTryToComplete()
        {
            ++_resultsCount;
            // Example: with three promises, whichever completes third raises the combined result.
            // If this promise was cancelled first, RaiseCompleted ignores that result.
            if (_resultsCount == _promises.Count)
            {
                RaiseCompleted(new MultiPromiseResult<TResult>(_results.All(r => r.Succeed), _results));
            }
        }
    }
}
