/*
 * Creates power-consuming main-thread timers, either bare or preconfigured with a tick handler, an
 * interval, a start flag and a priority. Both overloads default to the same ScheduleMode.
 */
using System;
using Core.Framework.Extension.Implementation.Threading.Timers;

namespace Core.Framework.Extension.Threading.Timers.PowerConsuming
{
	public interface IPowerConsumingMainThreadTimerFactory
	{
		IPowerConsumingMainThreadTimer Create(
			ScheduleMode scheduleMode = ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
		IPowerConsumingMainThreadTimer Create(
			Action onTick,
			TimeSpan interval,
			bool started = false,
			TimerPriority priority = TimerPriority.Normal,
			ScheduleMode scheduleMode = ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
	}
}
