/*
 * UI-thread instance of ThreadDispatcherEventsLogCounter, exported as one shared instance, which
 * logs statistics for the events supplied as IUIThreadDispatcherEvents.
 */
using Core.Container.Attributes;
using Common.Domain.Timers;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Mobile.ViewModels.Threading;

namespace Mobile.Infrastructure.Threading.Monitoring
{
	[Export(InstanceKind.Single, typeof(UIThreadDispatcherEventsLogCounter))]
	public class UIThreadDispatcherEventsLogCounter : ThreadDispatcherEventsLogCounter
	{
		public UIThreadDispatcherEventsLogCounter(IActiveStateMainThreadTimerFactory timerFactory, IUIThreadDispatcherEvents threadDispatcherEvents)
			: base(timerFactory, threadDispatcherEvents)
		{
		}
	}
}
