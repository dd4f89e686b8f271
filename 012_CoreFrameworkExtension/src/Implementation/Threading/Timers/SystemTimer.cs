/*
 * Wraps one System.Threading.Timer. Both Change overloads and Dispose go straight to it, and the
 * callback's state argument is dropped.
 */
using System;
using System.Threading;

namespace Core.Framework.Extension.Implementation.Threading.Timers
{
    /// <summary>
    /// System.Threading.Timer behind ISystemTimer; the callback runs on a pool thread.
    /// </summary>
    public class SystemTimer : ISystemTimer
    {
        private readonly Timer _timer;

        public SystemTimer(Action callback, int dueTime, int period)
        {
            // The timer runs as soon as it is made. Times are in milliseconds: a due time of 0
            // fires at once, and a period of Timeout.Infinite (-1) fires only once.
            _timer = new Timer(state => callback(), null, dueTime, period);
        }

        public bool Change(int dueTime, int period)
        {
            return _timer.Change(dueTime, period);
        }

        public bool Change(TimeSpan dueTime, TimeSpan period)
        {
            return _timer.Change(dueTime, period);
        }

        public void Dispose()
        {
            // A callback already queued on the pool may still run after Dispose returns.
            _timer.Dispose();
        }
    }
}
