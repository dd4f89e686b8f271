/*
 * Declares a disposable, startable timer with a priority, an interval and a schedule mode. It
 * raises Tick, and a Disposed event that passes the concrete DispatcherTimer.
 */
using System;
using Core.Framework.Extension.Implementation.Threading.Timers;

namespace Core.Framework.Extension.Threading.Timers
{
	public interface IDispatcherTimer : IDisposable
	{
		TimerPriority Priority{get; set; }
		TimeSpan Interval{ get; set;}
		bool IsStarted { get;}
		bool IsDisposed { get; }
		ScheduleMode ScheduleMode { get; set; }

		void Start();
		void Stop();

		event Action Tick;
		event Action<DispatcherTimer> Disposed;
	}
}
