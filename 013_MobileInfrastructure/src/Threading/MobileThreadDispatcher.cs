/*
 * Runs actions on the thread behind an IThreadExecutor, with priorities and cancellation.
 * High-priority actions go straight to the executor. Low and Middle actions wait in a
 * PriorityQueue that a single self-rescheduling RunNext chain drains one item per executor call,
 * taking Middle before Low. Each action is wrapped by the cancelable action factory, whose task
 * lets callers await completion. Scheduled, Started and Finished events bracket the runs for
 * monitoring subscribers.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Callbacks;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using Mobile.Infrastructure.Threading.Priorities;
using Mobile.ViewModels.Threading;

namespace Mobile.Infrastructure.Threading
{
	public abstract class MobileThreadDispatcher : IMobileThreadDispatcher
	{
		private readonly ICancelableActionFactory _cancelableActionFactory;
		private readonly PriorityQueue<ICancelableActionWithTask> _queue = new PriorityQueue<ICancelableActionWithTask>();
		private readonly object _syncObject = new object();
		private readonly IThreadExecutor _threadExecutor;
		private bool _isRunning;

		protected MobileThreadDispatcher(IThreadExecutor threadExecutor, ICancelableActionFactory cancelableActionFactory)
		{
			_threadExecutor = threadExecutor;
			_cancelableActionFactory = cancelableActionFactory;
		}

		/// <summary>
		/// True only when the caller is already on the executor's thread. An unknown (null) thread
		/// id forces scheduling instead.
		/// </summary>
		private bool CanExecuteSynchronously
		{
			get
			{
				var threadId = _threadExecutor.ThreadId;
				if (threadId == null)
				{
					return false;
				}

				return Thread.CurrentThread.ManagedThreadId == threadId;
			}
		}

		public async Task ExecuteAsync(Action actionToExecute, DispatcherPriority priority, CancellationToken cancellationToken)
		{
			await ExecuteInternalAsync(actionToExecute, priority, cancellationToken);
		}

		public async Task ExecuteAsync(Action actionToExecute, DispatcherPriority priority, IPublicCancellationToken cancellationToken)
		{
			await ExecuteInternalAsync(actionToExecute, priority, cancellationToken.SystemThreadingToken);
		}

		/// <summary>
		/// Off the executor's thread, this schedules the action at High priority. On that thread it
		/// runs the action inline, with no cancellation check and no Scheduled event, and an
		/// exception reaches the caller before Finished is raised.
		/// </summary>
		public Task TryExecuteSyncOrSchedule(Action actionToExecute, IPublicCancellationToken cancellationToken)
		{
			if (!CanExecuteSynchronously)
			{
				return ExecuteInternalAsync(actionToExecute, DispatcherPriority.High, cancellationToken.SystemThreadingToken);
			}

			Started.Raise(DispatcherPriority.High, actionToExecute);
			actionToExecute();
			Finished.Raise(DispatcherPriority.High);
			return Task.CompletedTask;
		}

		public event Action<DispatcherPriority> Scheduled;

		public event Action<DispatcherPriority, Action> Started;

		public event Action<DispatcherPriority> Finished;

		private async Task ExecuteInternalAsync(Action actionToExecute, DispatcherPriority priority, CancellationToken cancellationToken)
		{
			Scheduled.Raise(priority);
			var cancelableAction = _cancelableActionFactory.Create(actionToExecute, cancellationToken);

			// High priority bypasses the queue, so it can run ahead of queued Low and Middle work.
			// Its ordering depends only on the executor.
			if (priority == DispatcherPriority.High)
			{
				_threadExecutor.Execute(() =>
					{
						Started.Raise(priority, actionToExecute);
						cancelableAction.ExecuteIfNotCanceled();
						Finished.Raise(priority);
					});
			}
			else
			{
				// Enqueue and the _isRunning check share the lock with RunNext. This way a drain
				// chain that is just ending cannot miss the new item, and at most one chain is
				// active.
				lock (_syncObject)
				{
					_queue.Enqueue(cancelableAction, priority);
					if (!_isRunning)
					{
						_isRunning = true;
						RunNext();
					}
				}
			}

			// Callers resume when the wrapper's task completes, not when the item is queued.
			await cancelableAction.Task;
		}

		/// <summary>
		/// Each call posts one executor callback that runs a single queued item and then calls
		/// RunNext again. An empty queue clears _isRunning under the lock and ends the chain.
		/// </summary>
		private void RunNext()
		{
			_threadExecutor.Execute(() =>
				{
					ICancelableActionWithTask next;
					DispatcherPriority priority;
					lock (_syncObject)
					{
						if (_queue.Count <= 0)
						{
							_isRunning = false;
							return;
						}
						next = _queue.Dequeue(out priority);
					}
					if (next == null)
					{
						return;
					}
					Started.Raise(priority, next.Action);
					next.ExecuteIfNotCanceled();
					Finished.Raise(priority);
					RunNext();
				});
		}

		/// <summary>
		/// Runs the action inline when already on the executor's thread. Otherwise it posts the
		/// action and blocks the caller until the wrapper's task completes. Started is raised on
		/// the calling thread before the work and Finished after the wait, while Scheduled is not
		/// raised.
		/// </summary>
		public virtual void ExecuteBlocking([NotNull] Action actionToExecute)
		{
			var cancelableAction = _cancelableActionFactory.Create(actionToExecute, CancellationToken.None);

			Started.Raise(DispatcherPriority.High, actionToExecute);

			if (CanExecuteSynchronously)
			{
				cancelableAction.ExecuteIfNotCanceled();
			}
			else
			{
				_threadExecutor.Execute(() =>
					{
						cancelableAction.ExecuteIfNotCanceled();
					});
			}

			cancelableAction.Task.Wait();
			Finished.Raise(DispatcherPriority.High);
		}
	}
}
