/*
 * Declares a disposable timer that can be stopped or given a new integer delay and period.
 */
using System;

namespace Core.Framework.Extension.Time
{
	public interface IThreadingTimer : IDisposable
	{
		void Change (int delay);
		void Change (int delay, int period);
		void Stop ();
	}
}
