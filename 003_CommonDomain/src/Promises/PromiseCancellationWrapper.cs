/*
 * Mirrors another promise's completion through Complete while also cancelling on its own token; a
 * completion that arrives after that cancellation is ignored.
 */
using System;
using System.Threading;

namespace Common.Domain.Promises
{
    public class PromiseCancellationWrapper<T1> : Promise<T1> where T1 : PromiseResult
    {
        [Obsolete("Use async await instead")]
        public PromiseCancellationWrapper(IPromise<T1> originalPromise, CancellationToken cancellationToken) : base(cancellationToken)
        {
            originalPromise.Complete(this);
        }
    }
}
