/*
 * Declares a disposable timer with a settable interval and priority, start and stop calls, and a
 * Tick event.
 */
using System;
using Core.Framework.Extension.Threading.Timers;

namespace Common.Domain.Timers
{
    public interface IActiveStateMainThreadTimer : IDisposable
    {
        TimeSpan Interval { get; set; }
        bool IsStarted { get; }
        TimerPriority Priority { get; set; }
        void Start();
        void Stop();

        event Action Tick;
    }
}
