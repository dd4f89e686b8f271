/*
 * OperationCanceledException that PromiseAwaiter.GetResult throws when the awaited promise was
 * cancelled.
 */
using System;

namespace Common.Domain.Promises
{
    public class PromiseCancelledException : OperationCanceledException
    {
        public PromiseCancelledException() : base("A promise was cancelled.")
        {
        }
    }
}
