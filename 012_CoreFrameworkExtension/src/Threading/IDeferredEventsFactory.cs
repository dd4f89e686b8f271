/*
 * Creates deferred events either from a fixed delay or from a minimum delay and a maximum
 * scheduled tick count, optionally with a TimerPriority.
 */
using System;
using Core.Framework.Extension.Threading.Timers;

namespace Core.Framework.Extension.Threading
{
	public interface IDeferredEventsFactory
	{
		IDeferredEvent Create (TimeSpan minDelay, int maxScheduledTickCount);
		IDeferredEvent Create (TimeSpan delay);
		IDeferredEvent Create (TimeSpan minDelay, int maxScheduledTickCount, TimerPriority timerPriority);
	}
}
