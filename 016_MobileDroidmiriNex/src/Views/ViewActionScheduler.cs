/*
 * Runs or queues a view action based on its inflate priority. High runs at once, synchronously, on
 * the calling thread. Highest, Normal and Low go to the UI dispatcher at High, Middle and Low
 * dispatcher priority.
 */
using System;
using System.Threading;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views
{
	public class ViewActionScheduler: IViewActionScheduler
	{
		private readonly IUIThreadDispatcher _uiThreadDispatcher;

		public ViewActionScheduler(IUIThreadDispatcher uiThreadDispatcher)
		{
			_uiThreadDispatcher = uiThreadDispatcher;
		}

		public void InvokeOrSchedule(Action action, InflatePriority inflatePriority, IPublicCancellationToken cancellationToken)
		{
			// The public token is turned into its system token so both overloads share one code
			// path.
			InvokeOrSchedule(action, inflatePriority, cancellationToken.SystemThreadingToken);
		}

		public void InvokeOrSchedule(Action action, InflatePriority inflatePriority, [NotNull] CancellationToken cancellationToken)
		{
			switch (inflatePriority)
			{
				case InflatePriority.High:
					// Cancellation is checked only once, just before the direct call. Any
					// already-cancelled request is skipped.
					if (!cancellationToken.IsCancellationRequested)
						action();
					break;
				case InflatePriority.Highest:
					_uiThreadDispatcher.ExecuteAsync(action, DispatcherPriority.High, cancellationToken);
					break;
				case InflatePriority.Normal:
					_uiThreadDispatcher.ExecuteAsync(action, DispatcherPriority.Middle, cancellationToken);
					break;
				case InflatePriority.Low:
					_uiThreadDispatcher.ExecuteAsync(action, DispatcherPriority.Low, cancellationToken);
					break;
				default:
					// Any other InflatePriority value is rejected rather than being dropped
					// without notice.
					throw new ArgumentOutOfRangeException();
			}
		}
	}
}
