/*
 * Runs a function on the thread pool and exposes its result through a promise.
 */
using System;

namespace Common.Domain.Promises
{
    public interface IBackgroundPromiseExecutor
    {
        IPromise<BackgroundPromiseResult<T>> ExecuteInThreadPool<T>(Func<T> action);
    }
}
