/*
 * Creates an IMainThreadDelayedCall from an action and a delay interval.
 */
using System;

namespace Core.Framework.Extension.Threading.Timers
{
	public interface IMainThreadDelayedCallFactory
	{
		IMainThreadDelayedCall Create (Action action, TimeSpan delayInterval);
	}
}
