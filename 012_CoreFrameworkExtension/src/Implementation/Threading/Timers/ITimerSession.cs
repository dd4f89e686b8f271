/*
 * Disposable timer session that raises a Tick event and can also raise it postponed at a given
 * timer priority.
 */
using System;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers;

namespace Core.Framework.Extension.Implementation.Threading.Timers
{
	public interface ITimerSession : IDisposable
	{
		event Action Tick;

		void RaiseTickPostponed(TimerPriority priority);
	}
}
