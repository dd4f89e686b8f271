/*
 * Creates a chart timer from an action to run on tick and a tick interval.
 */
using System;

namespace Mobile.ViewModels.Chart.Timers
{
	public interface IChartTimerFactory
	{
		IChartTimer CreateTimer(Action onTickAction, TimeSpan interval);
	}
}
