/*
 * Asynchronous operation signalled by events: Completed carries the result, and Cancelled carries
 * nothing.
 */
using System;

namespace Common.Domain.Promises
{
    public interface IPromise<out TResult>
        where TResult : PromiseResult
    {
        event Action<TResult> Completed;

        event Action Cancelled;
    }
}
