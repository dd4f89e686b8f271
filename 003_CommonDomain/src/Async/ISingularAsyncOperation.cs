/*
 * A disposable async operation that starts with optional state, can be cancelled and reports
 * completion.
 */
using System;

namespace Common.Domain.Async
{
    public interface ISingularAsyncOperation : IDisposable
    {
        void Start(object state = null);
        void Cancel();

        bool IsCompleted { get; }
    }
}
