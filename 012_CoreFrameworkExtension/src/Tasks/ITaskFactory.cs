/*
 * Declares task start and continuation operations that mirror TaskFactory and Task.ContinueWith.
 * Every method takes an explicit TaskScheduler, so the caller always chooses where the work runs.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Framework.Extension.Tasks
{
	public interface ITaskFactory
	{
		Task StartNew (Action action, TaskScheduler scheduler);
		Task StartNew (Action action, CancellationToken cancellationToken, TaskScheduler scheduler);
		Task<T> StartNew<T>(Func<T> func, CancellationToken cancellationToken, TaskScheduler scheduler);

		/// <summary>
		/// The four ContinueWith overloads cover action or function continuations on plain or
		/// result-bearing antecedent tasks. The function overloads return the continuation's result
		/// as a Task&lt;TResult&gt;.
		/// </summary>
		Task ContinueWith(Task task, Action<Task> continuationAction, 
			CancellationToken cancellationToken, TaskContinuationOptions continuationOptions, TaskScheduler taskScheduler);

		Task ContinueWith<T>(Task<T> task, Action<Task<T>> continuationAction, 
			CancellationToken cancellationToken, TaskContinuationOptions continuationOptions, TaskScheduler taskScheduler);

		Task<TResult> ContinueWith<T, TResult>(Task<T> task, Func<Task<T>, TResult> continuationFunction, 
			CancellationToken cancellationToken, TaskContinuationOptions continuationOptions, TaskScheduler taskScheduler);

		Task<TResult> ContinueWith<TResult>(Task task, Func<Task, TResult> continuationFunction, 
			CancellationToken cancellationToken, TaskContinuationOptions continuationOptions, TaskScheduler taskScheduler);

		/// <summary>
		/// The continuation receives the whole tasks array and its result becomes the returned
		/// task's value.
		/// </summary>
		Task<T> ContinueWhenAll<T> (Task[] tasks, Func<Task[], T> continuationFunction, 
			CancellationToken cancellationToken, TaskContinuationOptions continuationOptions, TaskScheduler taskScheduler);

		/// <summary>
		/// Unlike ContinueWith, these take no token or options, only the continuation and its
		/// scheduler.
		/// </summary>
		Task HandleExceptions(Task task, Action<Task> continuationAction, TaskScheduler taskScheduler);
		Task HandleExceptions<T>(Task<T> task, Action<Task<T>> continuationAction, TaskScheduler taskScheduler);

	}
}
