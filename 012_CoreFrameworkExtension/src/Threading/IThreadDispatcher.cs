/*
 * Declares dispatching of actions with a DispatcherPriority, cancellable by either a framework
 * CancellationToken or an IPublicCancellationToken. TryExecuteSyncOrSchedule takes no priority.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Core.Framework.Extension.Threading
{
	public interface IThreadDispatcher
	{
		Task ExecuteAsync (Action actionToExecute, DispatcherPriority priority, CancellationToken cancellationToken);
		Task ExecuteAsync (Action actionToExecute, DispatcherPriority priority, IPublicCancellationToken cancellationToken);
		Task TryExecuteSyncOrSchedule (Action actionToExecute, IPublicCancellationToken cancellationToken);
	}
}
