/*
 * Exception that carries a PromiseResult, using the result's ToString as its message and keeping
 * the result for callers that catch it.
 */
using System;
using Common.Domain.Promises;

namespace Common.Domain.Exceptions
{
    public class PromiseException : Exception
    {
        public PromiseResult PromiseResult { get; }

        public PromiseException(PromiseResult promiseResult) : base(promiseResult.ToString())
        {
            PromiseResult = promiseResult;
        }
    }
}
