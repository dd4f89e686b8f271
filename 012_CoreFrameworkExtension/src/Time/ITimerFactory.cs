/*
 * Creates threading timers from a callback, an integer delay and an optional period.
 */
using System;

namespace Core.Framework.Extension.Time
{
	public interface ITimerFactory
	{
		IThreadingTimer CreateThreadingTimer (Action callback, int delay); 
		IThreadingTimer CreateThreadingTimer (Action callback, int delay, int period);
	}
}
