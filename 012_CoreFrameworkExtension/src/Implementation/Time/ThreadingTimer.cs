/*
 * Adapts System.Threading.Timer to IThreadingTimer, running the callback on a thread-pool thread
 * and ignoring the timer's state argument. Delays and periods are in milliseconds;
 * Timeout.Infinite as the period gives a one-shot timer, and Stop passes Infinite for both to
 * suspend the timer without disposing it.
 */
using System;
using System.Threading;
using Core.Framework.Extension.Time;

namespace Core.Framework.Extension.Implementation.Time
{
    public class ThreadingTimer : IThreadingTimer
    {
        private readonly Timer _timer;

        public ThreadingTimer(Action callback, int delay, int period)
        {
            _timer = new Timer(state => callback(), null, delay, period);
        }

        public ThreadingTimer(Action callback, int delay)
        {
            _timer = new Timer(state => callback(), null, delay, Timeout.Infinite);
        }

        public void Dispose()
        {
            _timer.Dispose();
        }

        public void Change(int delay)
        {
            // Reschedules as a one-shot that fires once after delay and does not repeat.
            _timer.Change(delay, Timeout.Infinite);
        }

        public void Change(int delay, int period)
        {
            _timer.Change(delay, period);
        }

        public void Stop()
        {
            _timer.Change(Timeout.Infinite, Timeout.Infinite);
        }
    }
}
