using System;
using System.Threading;

namespace Common.Domain.Promises
{
    /// <summary>
    /// Runs the second promise, built from the first one's result, once the first has succeeded,
    /// and completes with its result. A failed first result is turned into the final result by the
    /// error factory; without one the chain is cancelled, as it is when either promise is.
    /// </summary>
    public class PromiseWithParameterWrapper<T1, T2> : Promise<T2>
        where T1 : PromiseResult
        where T2 : PromiseResult
    {
        private readonly CancellationTokenSource _cancellationTokenSource;

        public PromiseWithParameterWrapper(IPromise<T1> firstPromise, Func<T1, IPromise<T2>> secondPromiseFactory, Func<T1, T2> errorResultFactory)
            : this(firstPromise, secondPromiseFactory, errorResultFactory, new CancellationTokenSource())
        {
        }

        private PromiseWithParameterWrapper(IPromise<T1> firstPromise, Func<T1, IPromise<T2>> secondPromiseFactory, Func<T1, T2> errorResultFactory,
            CancellationTokenSource cancellationTokenSource)
            : base(cancellationTokenSource.Token)
        {
            _cancellationTokenSource = cancellationTokenSource;
            firstPromise.Cancelled += _cancellationTokenSource.Cancel;
            firstPromise.OnCompleted(result =>
            {
                if (result.Succeed)
                {
                    var secondPromise = secondPromiseFactory(result);
                    secondPromise.Cancelled += _cancellationTokenSource.Cancel;
                    secondPromise.OnCompleted(RaiseCompleted);
                    return;
                }

                if (errorResultFactory != null)
                {
                    RaiseCompleted(errorResultFactory(result));
                    return;
                }

                _cancellationTokenSource.Cancel();
            });
        }
    }
}
