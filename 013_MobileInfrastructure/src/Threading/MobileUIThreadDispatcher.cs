/*
 * UI-thread variant of MobileThreadDispatcher that adds no behavior of its own and binds the
 * shared queueing logic to the UI-thread executor.
 */
using Core.Framework.Extension.Callbacks;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Threading;

namespace Mobile.Infrastructure.Threading
{
	public class MobileUIThreadDispatcher : MobileThreadDispatcher, IMobileUIThreadDispatcher
	{
		public MobileUIThreadDispatcher(IUIThreadExecutor uiThreadExecutor, ICancelableActionFactory cancelableActionFactory)
			: base(uiThreadExecutor, cancelableActionFactory)
		{
		}
	}
}
