/*
 * Creates and configures a UI thread timer in one call, setting interval, tick handler and
 * priority before an optional start. By default the timer is returned stopped with Normal
 * priority.
 */
using System;

namespace Core.Framework.Extension.Threading.Timers
{
    public static class UITimerFactoryExtensions
    {
        public static IUIThreadTimer CreateUIThreadTimer(this IUIThreadTimerFactory timerFactory, Action onTick, TimeSpan interval,
            bool started = false, TimerPriority priority = TimerPriority.Normal)
        {
            var timer = timerFactory.Create();
            timer.Interval = interval;
            timer.Tick += onTick;
            timer.Priority = priority;
            if (started)
            {
                timer.Start();
            }
            return timer;
        }
    }
}
