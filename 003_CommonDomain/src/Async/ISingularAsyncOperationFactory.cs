/*
 * Wraps a cancellable async callback in an ISingularAsyncOperation; the second overload's callback
 * also takes an object, the same type as the state Start accepts.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
    public interface ISingularAsyncOperationFactory
    {
        ISingularAsyncOperation Create(Func<IPublicCancellationToken, Task> asyncCallback);
        ISingularAsyncOperation Create(Func<object, IPublicCancellationToken, Task> asyncCallback);
    }
}
