/*
 * Creates ThreadingTimer instances, one-shot when only a delay is given and periodic when a period
 * is also given. The factory is exported under both ITimerFactory and its own type as one shared
 * instance.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Core.Framework.Extension.Implementation.Time
{
    [Export(InstanceKind.Single, typeof(ITimerFactory), typeof(TimerFactory))]
    public class TimerFactory : ITimerFactory
    {
        public IThreadingTimer CreateThreadingTimer(Action callback, int delay)
        {
            return new ThreadingTimer(callback, delay);
        }

        public IThreadingTimer CreateThreadingTimer(Action callback, int delay, int period)
        {
            return new ThreadingTimer(callback, delay, period);
        }
    }
}
