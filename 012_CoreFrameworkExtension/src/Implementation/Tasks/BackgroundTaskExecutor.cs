using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Tasks;
using Core.Framework.Extension.Threading;

namespace Core.Framework.Extension.Implementation.Tasks
{
	/// <summary>
	/// Runs work through the queue-user-work-item strategy and hands results and failures to the
	/// main thread. Cancel drops every task and continuation not yet run; the executor stays
	/// usable for new work. Each requester owns its executor.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(IBackgroundTaskExecutor))]
	public class BackgroundTaskExecutor : IBackgroundTaskExecutor
	{
		private readonly IQueueUserWorkItemStrategy _queueUserWorkItemStrategy;
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly object _syncObject = new object();
		private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

		public BackgroundTaskExecutor(IQueueUserWorkItemStrategy queueUserWorkItemStrategy, IMainThreadDispatcher mainThreadDispatcher)
		{
			_queueUserWorkItemStrategy = queueUserWorkItemStrategy;
			_mainThreadDispatcher = mainThreadDispatcher;
		}

		/// <summary>
		/// A failure handler that throws the failure again on the main thread, keeping its stack
		/// trace.
		/// </summary>
		public static void RethrowException(Exception exception)
		{
			ExceptionDispatchInfo.Capture(exception).Throw();
		}

		public void ScheduleTaskWithContinuation<T>(Func<T> threadPoolTask, Action<T> mainThreadContinuation, Action<Exception> exceptionHandlingContinuation)
		{
			var cancellationToken = GetCancellationToken();
			_queueUserWorkItemStrategy.Execute(() =>
			{
				if (cancellationToken.IsCancellationRequested)
				{
					return;
				}

				T result;
				try
				{
					result = threadPoolTask();
				}
				catch (Exception exception)
				{
					ExecuteInMainThread(() => exceptionHandlingContinuation(exception), cancellationToken);
					return;
				}

				ExecuteInMainThread(() => mainThreadContinuation(result), cancellationToken);
			});
		}

		public void ScheduleSingleTask(Action threadPoolTask, Action<Exception> exceptionHandlingContinuation)
		{
			var cancellationToken = GetCancellationToken();
			_queueUserWorkItemStrategy.Execute(() =>
			{
				if (cancellationToken.IsCancellationRequested)
				{
					return;
				}

				try
				{
					threadPoolTask();
				}
				catch (Exception exception)
				{
					ExecuteInMainThread(() => exceptionHandlingContinuation(exception), cancellationToken);
				}
			});
		}

		public void Cancel()
		{
			lock (_syncObject)
			{
				_cancellationTokenSource.Cancel();
				_cancellationTokenSource = new CancellationTokenSource();
			}
		}

		public void Dispose()
		{
			Cancel();
		}

		private CancellationToken GetCancellationToken()
		{
			lock (_syncObject)
			{
				return _cancellationTokenSource.Token;
			}
		}

		private void ExecuteInMainThread(Action action, CancellationToken cancellationToken)
		{
			// Checked again on the main thread, as Cancel may come while the action waits there.
			_mainThreadDispatcher.ExecuteAsync(() =>
			{
				if (!cancellationToken.IsCancellationRequested)
				{
					action();
				}
			}, DispatcherPriority.Middle, cancellationToken);
		}
	}
}
