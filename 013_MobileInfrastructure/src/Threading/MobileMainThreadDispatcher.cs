/*
 * Main-thread variant of MobileThreadDispatcher that adds no behavior of its own and only binds
 * the shared queueing logic to the main-thread executor.
 */
using Core.Framework.Extension.Callbacks;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Threading;

namespace Mobile.Infrastructure.Threading
{
	public class MobileMainThreadDispatcher : MobileThreadDispatcher, IMobileMainThreadDispatcher
	{
		public MobileMainThreadDispatcher(IMainThreadExecutor mainThreadExecutor, ICancelableActionFactory cancelableActionFactory)
			: base(mainThreadExecutor, cancelableActionFactory)
		{
		}
	}
}
