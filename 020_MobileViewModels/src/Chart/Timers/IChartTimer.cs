/*
 * Chart timer that can be started and stopped and reports its elapsed time and whether it is
 * started.
 */
using System;

namespace Mobile.ViewModels.Chart.Timers
{
	public interface IChartTimer
	{
		void Start();
		TimeSpan ElapsedTime { get; }
		bool IsStarted { get; }
		void Stop();
	}
}
