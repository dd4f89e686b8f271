/*
 * Lets callers hold dialogs back for as long as they keep a handle open. Each PostponeDialogs call
 * registers an operation whose task completes when its handle is disposed. PostponeFinished waits
 * for every operation registered at the moment it is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Core.Framework.Extension.Extensions;
using Task = System.Threading.Tasks.Task;

namespace Mobile.Droid.ViewModels.Dialogs
{
    public class DialogPostponeService : IDialogPostponeService
    {
        private readonly List<Operation> _operations = new List<Operation>();

        public async Task PostponeFinished()
        {
            // With no open handle, Task.WhenAll over an empty sequence completes at once.
            // Operations added after this call are not waited for.
            await Task.WhenAll(_operations.Select(s => s.Task)).HandleCancellation();
        }

        public IDisposable PostponeDialogs()
        {
            var operation = new Operation();
            _operations.Add(operation);

            operation.Disposed += OnOperationDisposed;
            return operation;
        }

        /// <summary>
        /// Unsubscribes and drops the operation, so later PostponeFinished calls no longer include
        /// it.
        /// </summary>
        private void OnOperationDisposed(Operation operation)
        {
            operation.Disposed -= OnOperationDisposed;
            _operations.Remove(operation);
        }

        private class Operation : IDisposable
        {
            private readonly TaskCompletionSource<object> _taskCompletionSource;

            public Operation()
            {
                _taskCompletionSource = new TaskCompletionSource<object>();
                Task = _taskCompletionSource.Task;
            }

            public Task Task { get; }

            public event Action<Operation> Disposed;

            public void Dispose()
            {
                // TrySetResult lets a repeated Dispose pass without throwing. The task is
                // completed before the service removes the entry.
                _taskCompletionSource.TrySetResult(new object());
                Disposed.Raise(this);
            }
        }
    }
}
