/*
 * Gathers the results of three promises of different types into one TriplePromiseResult. Each
 * inner completion stores its result in its own field and bumps a shared counter; the third
 * completion, in any order, builds the combined result.
 */
using System.Threading;

namespace Common.Domain.Promises
{
    /// <summary>
    /// Completes after all three promises, and succeeds only when all three succeeded. Like
    /// MultiPromise, it counts on each inner promise reporting once, on one thread.
    /// </summary>
    public class TriplePromise<TFirst, TSecond, TThird> : Promise<TriplePromiseResult<TFirst, TSecond, TThird>>
        where TFirst : PromiseResult
        where TSecond : PromiseResult
        where TThird : PromiseResult
    {
        private const int PromisesCount = 3;
        private TFirst _first;
        private TSecond _second;
        private TThird _third;
        private int _resultsCount;

        /// <summary>
        /// Passes CancellationToken.None, so this promise has no cancellation of its own; if any
        /// inner promise never completes, neither does this one.
        /// </summary>
        public TriplePromise(IPromise<TFirst> first, IPromise<TSecond> second, IPromise<TThird> third)
            : base(CancellationToken.None)
        {
            first.OnCompleted(result =>
            {
                _first = result;
                IncreaseCountAndTryToComplete();
            });
            second.OnCompleted(result =>
            {
                _second = result;
                IncreaseCountAndTryToComplete();
            });
            third.OnCompleted(result =>
            {
                _third = result;
                IncreaseCountAndTryToComplete();
            });
        }

        private void IncreaseCountAndTryToComplete()
        {
            ++_resultsCount;
            if (_resultsCount == PromisesCount)
            {
                // Failed results are still handed on: with first and third succeeding and second
                // failing, the combined result is unsuccessful but carries all three.
                var succeed = _first.Succeed && _second.Succeed && _third.Succeed;
                RaiseCompleted(new TriplePromiseResult<TFirst, TSecond, TThird>(succeed, _first, _second, _third));
            }
        }
    }
}
