using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Core.Framework.Extension.Implementation.Threading
{
	/// <summary>
	/// Every call makes a new deferred event, owned by the caller, who disposes it. With a delay
	/// alone, calls made while a raise is pending are gathered into that raise.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IDeferredEventsFactory))]
	public class DeferredEventsFactory : IDeferredEventsFactory
	{
		private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;

		public DeferredEventsFactory(IPowerConsumingMainThreadTimerFactory timerFactory)
		{
			_timerFactory = timerFactory;
		}

		public IDeferredEvent Create(TimeSpan minDelay, int maxScheduledTickCount)
		{
			return Create(minDelay, maxScheduledTickCount, TimerPriority.Normal);
		}

		public IDeferredEvent Create(TimeSpan delay)
		{
			return Create(delay, 1);
		}

		public IDeferredEvent Create(TimeSpan minDelay, int maxScheduledTickCount, TimerPriority timerPriority)
		{
			return new DeferredEvent(_timerFactory, minDelay, maxScheduledTickCount, timerPriority);
		}
	}
}
