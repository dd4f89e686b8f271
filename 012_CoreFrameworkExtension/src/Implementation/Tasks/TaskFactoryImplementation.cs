/*
 * Implements ITaskFactory by forwarding each call to Task.Factory or Task.ContinueWith with the
 * caller's scheduler and token. Starts always use TaskCreationOptions.None, and continuations keep
 * the options they are given. The HandleExceptions pair builds continuations that run only on
 * fault and take no token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Tasks;

namespace Core.Framework.Extension.Implementation.Tasks
{
	/// <summary>
	/// Starts and continues tasks on the scheduler the caller names, through the framework's own
	/// task factory. Exception handlers run only when the task faulted.
	/// </summary>
	public class TaskFactoryImplementation : ITaskFactory
	{
		public Task StartNew(Action action, TaskScheduler scheduler)
		{
			return StartNew(action, CancellationToken.None, scheduler);
		}

		public Task StartNew(Action action, CancellationToken cancellationToken, TaskScheduler scheduler)
		{
			// The scheduler is always passed, so the task never falls back to
			// TaskScheduler.Current as a StartNew call without one would.
			return Task.Factory.StartNew(action, cancellationToken, TaskCreationOptions.None, scheduler);
		}

		public Task<T> StartNew<T>(Func<T> func, CancellationToken cancellationToken, TaskScheduler scheduler)
		{
			// If func returns a Task, the result is Task<Task>, which finishes when func returns,
			// not when the inner task ends. No Unwrap is applied.
			return Task.Factory.StartNew(func, cancellationToken, TaskCreationOptions.None, scheduler);
		}

		public Task ContinueWith(Task task, Action<Task> continuationAction,
			CancellationToken cancellationToken, TaskContinuationOptions continuationOptions, TaskScheduler taskScheduler)
		{
			// A token cancelled before the antecedent finishes cancels the continuation, which
			// then never runs.
			return task.ContinueWith(continuationAction, cancellationToken, continuationOptions, taskScheduler);
		}

		public Task ContinueWith<T>(Task<T> task, Action<Task<T>> continuationAction,
			CancellationToken cancellationToken, TaskContinuationOptions continuationOptions, TaskScheduler taskScheduler)
		{
			return task.ContinueWith(continuationAction, cancellationToken, continuationOptions, taskScheduler);
		}

		public Task<TResult> ContinueWith<T, TResult>(Task<T> task, Func<Task<T>, TResult> continuationFunction,
			CancellationToken cancellationToken, TaskContinuationOptions continuationOptions, TaskScheduler taskScheduler)
		{
			return task.ContinueWith(continuationFunction, cancellationToken, continuationOptions, taskScheduler);
		}

		public Task<TResult> ContinueWith<TResult>(Task task, Func<Task, TResult> continuationFunction,
			CancellationToken cancellationToken, TaskContinuationOptions continuationOptions, TaskScheduler taskScheduler)
		{
			return task.ContinueWith(continuationFunction, cancellationToken, continuationOptions, taskScheduler);
		}

		public Task<T> ContinueWhenAll<T>(Task[] tasks, Func<Task[], T> continuationFunction,
			CancellationToken cancellationToken, TaskContinuationOptions continuationOptions, TaskScheduler taskScheduler)
		{
			// ContinueWhenAll itself rejects OnlyOn and NotOn options by throwing. Otherwise the
			// function runs once every task has ended, however each ended.
			return Task.Factory.ContinueWhenAll(tasks, continuationFunction, cancellationToken, continuationOptions, taskScheduler);
		}

		public Task HandleExceptions(Task task, Action<Task> continuationAction, TaskScheduler taskScheduler)
		{
			// If the task completes or is cancelled instead of faulting, this continuation is
			// cancelled. The returned task then ends Canceled, and awaiting it throws
			// TaskCanceledException.
			return task.ContinueWith(continuationAction, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, taskScheduler);
		}

		public Task HandleExceptions<T>(Task<T> task, Action<Task<T>> continuationAction, TaskScheduler taskScheduler)
		{
			// Same rule as the non-generic overload: a task that does not fault leaves the
			// returned task Canceled.
			return task.ContinueWith(continuationAction, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, taskScheduler);
		}
	}
}
