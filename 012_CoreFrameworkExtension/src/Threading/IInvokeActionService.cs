/*
 * Declares asynchronous execution of an action, or of a function whose result reaches a
 * continuation as TaskResultArgs.
 */
using System;
using Core.Framework.Extension.Threading;

namespace Core.Framework.Extension.Threading
{
	public interface IInvokeActionService
	{
		void ExecuteAsync (Action action);
		void ExecuteAsync<T>(Func<T> threadPoolFunc, Action<TaskResultArgs<T>> continueWith);
	}
}
