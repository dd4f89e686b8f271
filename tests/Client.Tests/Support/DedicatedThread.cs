/*
 * Runs queued actions on one background thread in the order they arrive. The constructor starts a
 * thread that drains a blocking queue. Execute and the ExecuteAsync overloads only add to the
 * queue, and ExecuteAsync returns a task that completes after its action has run. Dispose closes
 * the queue, so the thread finishes the actions already queued and then exits.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Threading;

namespace Client.Tests.Support
{
    /// <summary>
    /// One thread of its own that runs the actions given to it one after another, in the place of
    /// the app's main thread: as its dispatcher, or as the platform executors do.
    /// </summary>
    public sealed class DedicatedThread : IMainThreadDispatcher, IMainThreadExecutor, IUIThreadExecutor, IDisposable
    {
        /// <summary>
        /// The queue is shared by every caller and the single consumer thread. Adding never blocks,
        /// because no capacity bound is set.
        /// </summary>
        private readonly BlockingCollection<Action> _actions = new BlockingCollection<Action>();
        private readonly Thread _thread;

        public DedicatedThread()
        {
            // GetConsumingEnumerable blocks while the queue is empty, and it ends only after
            // adding is completed and the queue is empty.
            _thread = new Thread(() =>
            {
                foreach (var action in _actions.GetConsumingEnumerable())
                {
                    action();
                }
            }) { IsBackground = true };
            // As a background thread, it does not keep the process alive if Dispose is never
            // called.
            _thread.Start();
        }

        /// <summary>
        /// True only for code running on this thread, such as the queued actions themselves.
        /// </summary>
        public bool IsCurrent => Thread.CurrentThread == _thread;

        public int? ThreadId => _thread.ManagedThreadId;

        /// <summary>
        /// Returns as soon as the action is queued, without waiting for it to run.
        /// </summary>
        public void Execute(Action action) => _actions.Add(action);

        public Task ExecuteAsync(Action actionToExecute, DispatcherPriority priority, CancellationToken cancellationToken)
        {
            var done = new TaskCompletionSource<bool>();
            _actions.Add(() =>
            {
                actionToExecute();
                // SetResult runs after the action returns, so the returned task completes only
                // once the action has finished.
                done.SetResult(true);
            });
            // Actions run in queue order whatever priority is given.
            return done.Task;
        }

        /// <summary>
        /// Hands the action on to the overload above with CancellationToken.None.
        /// </summary>
        public Task ExecuteAsync(Action actionToExecute, DispatcherPriority priority, IPublicCancellationToken cancellationToken) =>
            ExecuteAsync(actionToExecute, priority, CancellationToken.None);

        /// <summary>
        /// Always schedules the action, even when called on this thread, so it never runs inline.
        /// </summary>
        public Task TryExecuteSyncOrSchedule(Action actionToExecute, IPublicCancellationToken cancellationToken) =>
            ExecuteAsync(actionToExecute, DispatcherPriority.Middle, CancellationToken.None);

        /// <summary>
        /// After CompleteAdding, further Add calls throw InvalidOperationException; the thread runs
        /// what is left in the queue and then exits.
        /// </summary>
        public void Dispose() => _actions.CompleteAdding();
    }
}
