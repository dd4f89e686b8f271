/*
 * Implements IUIThreadDispatcher for tests by queuing each action with its cancellation token
 * instead of running it. Every ExecuteAsync overload and TryExecuteSyncOrSchedule feed the same
 * queue and return an already completed task. The test then drains the queue with RunNext or
 * RunAll.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Client.Tests.Support
{
    /// <summary>
    /// Holds what is dispatched until the test runs it, on the test's thread, in the order it came;
    /// work canceled meanwhile is dropped.
    /// </summary>
    public sealed class QueuedDispatcher : IUIThreadDispatcher
    {
        private readonly Queue<(Action, CancellationToken)> _queue = new Queue<(Action, CancellationToken)>();

        public DispatcherPriority LastPriority { get; private set; }

        public Task ExecuteAsync(Action actionToExecute, DispatcherPriority priority, CancellationToken cancellationToken)
        {
            // Only the most recent priority is kept, for assertions; priority has no effect on the
            // run order.
            LastPriority = priority;
            _queue.Enqueue((actionToExecute, cancellationToken));
            return Task.CompletedTask;
        }

        public Task ExecuteAsync(Action actionToExecute, DispatcherPriority priority, IPublicCancellationToken cancellationToken)
            => ExecuteAsync(actionToExecute, priority, cancellationToken.SystemThreadingToken);

        /// <summary>
        /// Even this path is deferred: it is queued at High priority like any other call.
        /// </summary>
        public Task TryExecuteSyncOrSchedule(Action actionToExecute, IPublicCancellationToken cancellationToken)
            => ExecuteAsync(actionToExecute, DispatcherPriority.High, cancellationToken);

        public bool RunNext()
        {
            if (_queue.Count == 0)
            {
                return false;
            }

            var (action, token) = _queue.Dequeue();
            // The token is checked when the action is dequeued, so a cancellation that came after
            // queuing still drops it; a dropped action still counts as a step and RunNext returns
            // true.
            if (!token.IsCancellationRequested)
            {
                action();
            }

            return true;
        }

        public void RunAll()
        {
            // Actions queued by running actions are also run before this returns, since the loop
            // stops only on an empty queue.
            while (RunNext())
            {
            }
        }
    }
}
