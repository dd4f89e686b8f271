/*
 * Runs an action unless its token is already canceled and reports the outcome through Task:
 * canceled when the token was set, completed when the action returns, and faulted when it throws.
 * The exception is not rethrown to the caller of ExecuteIfNotCanceled; it is logged and stored in
 * the task. Subclasses can change the logging and add a follow-up step by overriding LogException
 * and OnException. Until ExecuteIfNotCanceled runs, Task stays pending.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Core.Framework.Extension.Callbacks
{
    public class CancelableActionWithTask : ICancelableActionWithTask
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CancelableActionWithTask));

        private readonly CancellationToken _cancellationToken;
        private readonly TaskCompletionSource<object> _taskCompletionSource;

        public CancelableActionWithTask(Action action, CancellationToken cancellationToken)
        {
            Action = action;
            _cancellationToken = cancellationToken;
            _taskCompletionSource = new TaskCompletionSource<object>();
        }

        public Task Task => _taskCompletionSource.Task;

        public void ExecuteIfNotCanceled()
        {
            if (_cancellationToken.IsCancellationRequested)
            {
                _taskCompletionSource.TrySetCanceled();
                return;
            }

            try
            {
                Action();
                _taskCompletionSource.TryComplete();
            }
            catch (Exception exception)
            {
                // Breaking here stops at the point of failure while a debugger is attached, before
                // the exception is absorbed into the task.
                if (Debugger.IsAttached)
                {
                    exception.ToString(); // Exception should be visible at first chance as it is interesting for debugging
                    Debugger.Break();
                }

                LogException(exception);
                // The task is faulted before OnException runs, so an override already sees the
                // task in its faulted state.
                _taskCompletionSource.TrySetException(exception);
                OnException();
            }
        }

        public Action Action { get; }

        protected virtual void LogException(Exception exception)
        {
            _logger.Error(exception, "Unhandled exception in " + nameof(CancelableActionWithTask));
        }

        protected virtual void OnException()
        {
        }
    }
}
