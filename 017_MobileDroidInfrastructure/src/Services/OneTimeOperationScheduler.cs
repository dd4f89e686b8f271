/*
 * Runs each keyed operation at most once per scheduler instance, dispatching it to the UI thread
 * at low priority and recording its key after it completes.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Mobile.Droid.Infrastructure.Services
{
    public class OneTimeOperationScheduler : IOneTimeOperationScheduler
    {
        private readonly string _labelForLogs;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly HashSet<string> _doneOperations = new HashSet<string>();

        public OneTimeOperationScheduler(string labelForLogs, IUIThreadDispatcher uiThreadDispatcher)
        {
            _labelForLogs = labelForLogs;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public void EnqueueIfNotDone(Action operation, string operationKey, IPublicCancellationToken cancellationToken)
        {
            void ExecuteThenStoreOperationKey()
            {
                // The check runs when the dispatched call executes, not at enqueue time; if key
                // "A" is enqueued twice before either runs, both are dispatched, the first
                // executes and the second returns here.
                if (_doneOperations.Contains(operationKey))
                {
                    return;
                }

                using (TestToolsPerformanceLog.Measure(_labelForLogs + " " + operationKey))
                {
                    operation();
                }

                // The key is added only after the operation returns; if it throws, the key stays
                // unrecorded and a later enqueue with that key runs it again.
                _doneOperations.Add(operationKey);
            }

            _uiThreadDispatcher.ExecuteAsync(ExecuteThenStoreOperationKey, DispatcherPriority.Low, cancellationToken);
        }
    }
}
