/*
 * Supplies cancelable actions whose exception handling differs from the base type. After the base
 * OnException runs, a garbage collection is queued on the main thread at high priority and another
 * runs at once on the current thread. The LogException override has an empty body, so this type
 * logs nothing at that step.
 */
using System;
using System.Threading;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Callbacks;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Application;

namespace Mobile.Droid.Infrastructure.CallbacksExtensions
{
	public class DroidCancelableActionFactory : ICancelableActionFactory
	{
		public ICancelableActionWithTask Create(Action action, CancellationToken cancellationToken)
		{
			return new DroidCancelableActionWithTask(action, cancellationToken);
		}
	}

	public class DroidCancelableActionWithTask : CancelableActionWithTask
	{
		public DroidCancelableActionWithTask(Action action, CancellationToken cancellationToken) : base(action, cancellationToken)
		{
		}

		protected override void OnException()
		{
			base.OnException();
			CollectGarbageToSummonCrash();
		}

		protected override void LogException(Exception exception)
		{
		}

		private static void CollectGarbageToSummonCrash()
		{
			var mainDispatcher = RootResolver.Instance.Resolve<IMainThreadDispatcher>();
			mainDispatcher.ExecuteAsync(GC.Collect, DispatcherPriority.High, PublicCancellationToken.None);
			GC.Collect();
		}
	}
}
