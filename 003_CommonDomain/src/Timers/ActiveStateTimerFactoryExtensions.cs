/*
 * Creates an active-state main-thread timer from the factory, sets its interval and tick handler,
 * and starts it only when started is true.
 */
using System;

using Core.Framework.Extension.Implementation.Threading.Timers;

namespace Common.Domain.Timers
{
    public static class ActiveStateTimerFactoryExtensions
    {
        public static IActiveStateMainThreadTimer CreateActiveStateMainThreadTimer(
            this IActiveStateMainThreadTimerFactory timerFactory, Action onTick, TimeSpan interval,
            bool started = false, ScheduleMode scheduleMode = ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks)
        {
            // By default the timer waits for the handler to finish and keeps a minimum interval
            // between ticks.
            var timer = timerFactory.Create(scheduleMode);
            timer.Interval = interval;
            timer.Tick += onTick;

            // Start is called after Interval and Tick are set, so a started timer is already fully
            // configured.
            if (started)
            {
                timer.Start();
            }
            return timer;
        }
    }
}
