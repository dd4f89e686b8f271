using System;
using System.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Core.Framework.Extension.Implementation.Threading
{
	/// <summary>
	/// Runs each action on a thread of its own, started for it. The result of a function, or the
	/// exception it ended with, is handed to the continuation on the main thread.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IInvokeActionService), typeof(InvokeActionInSeparateThreadService))]
	public class InvokeActionInSeparateThreadService : IInvokeActionService
	{
		private readonly IMainThreadDispatcher _mainThreadDispatcher;

		public InvokeActionInSeparateThreadService(IMainThreadDispatcher mainThreadDispatcher)
		{
			_mainThreadDispatcher = mainThreadDispatcher;
		}

		public void ExecuteAsync(Action action)
		{
			StartThread(action);
		}

		public void ExecuteAsync<T>(Func<T> threadPoolFunc, Action<TaskResultArgs<T>> continueWith)
		{
			StartThread(() =>
			{
				TaskResultArgs<T> resultArgs;
				try
				{
					resultArgs = new TaskResultArgs<T>(threadPoolFunc());
				}
				catch (Exception exception)
				{
					resultArgs = new TaskResultArgs<T>(exception);
				}

				_mainThreadDispatcher.ExecuteAsync(() => continueWith(resultArgs), DispatcherPriority.Middle, CancellationToken.None);
			});
		}

		private static void StartThread(Action action)
		{
			var thread = new Thread(() => action()) { IsBackground = true };
			thread.Start();
		}
	}
}
