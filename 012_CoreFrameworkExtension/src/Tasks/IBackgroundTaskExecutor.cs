/*
 * Declares a disposable executor that schedules background work with result and exception
 * callbacks, and that can cancel that work.
 */
using System;

namespace Core.Framework.Extension.Tasks
{
	public interface IBackgroundTaskExecutor : IDisposable
	{
		/// <summary>
		/// The T returned by threadPoolTask is the value that mainThreadContinuation receives.
		/// </summary>
		void ScheduleTaskWithContinuation<T>(Func<T> threadPoolTask,Action<T> mainThreadContinuation, Action<Exception> exceptionHandlingContinuation);
		void ScheduleSingleTask(Action threadPoolTask,Action<Exception> exceptionHandlingContinuation);
		void Cancel();
	}
}
