/*
 * Result types for background work: the success flag from PromiseResult plus the exception the
 * work threw, and a generic subclass that also carries the delegate's return value. As
 * BackgroundPromiseExecutor fills them, Exception is null on success and InnerResult is default(T)
 * on failure.
 */
using System;

namespace Common.Domain.Promises
{
    public class BackgroundPromiseResult : PromiseResult
    {
        public Exception Exception { get; }

        public BackgroundPromiseResult(bool succeed, Exception exception) : base(succeed)
        {
            Exception = exception;
        }
    }

    public class BackgroundPromiseResult<T> : BackgroundPromiseResult
    {
        public T InnerResult { get; }

        public BackgroundPromiseResult(bool succeed, T innerResult, Exception exception) : base(succeed, exception)
        {
            InnerResult = innerResult;
        }
    }
}
