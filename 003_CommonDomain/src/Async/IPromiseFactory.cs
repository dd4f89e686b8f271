/*
 * Creates concrete Promise objects bound to either a standard CancellationToken or an
 * IPublicCancellationToken; TResult must derive from PromiseResult.
 */
using System.Threading;
using Common.Domain.Promises;

namespace Common.Domain.Async
{
    public interface IPromiseFactory
    {
        Promise<TResult> Create<TResult>(CancellationToken cancellationToken) where TResult : PromiseResult;

        Promise<TResult> Create<TResult>(Core.Framework.Extension.Cancellation.IPublicCancellationToken cancellationToken) where TResult : PromiseResult;
    }
}
