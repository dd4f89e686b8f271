/*
 * Main-thread instance of ThreadDispatcherEventsLogCounter, exported as one shared instance, which
 * logs statistics for the events supplied as IMainThreadDispatcherEvents.
 */
using Core.Container.Attributes;
using Common.Domain.Timers;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Mobile.ViewModels.Threading;

namespace Mobile.Infrastructure.Threading.Monitoring
{
	[Export(InstanceKind.Single, typeof(MainThreadDispatcherEventsLogCounter))]
	public class MainThreadDispatcherEventsLogCounter : ThreadDispatcherEventsLogCounter
	{
		public MainThreadDispatcherEventsLogCounter(IActiveStateMainThreadTimerFactory timerFactory, IMainThreadDispatcherEvents threadDispatcherEvents)
			: base(timerFactory, threadDispatcherEvents)
		{
		}
	}
}
