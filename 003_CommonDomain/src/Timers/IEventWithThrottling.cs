/*
 * Declares an event whose raising is throttled to a set interval. A matching factory sets that
 * interval, the timer priority, and whether the first raise fires at once; it does not by default.
 */
using System;
using Core.Framework.Extension.Threading.Timers;

namespace Common.Domain.Timers
{
    public interface IEventWithThrottling : IDisposable
    {
        event Action Raised;

        /// <summary>
        /// Defines throttling time between subsequent raised up events
        /// </summary>
        TimeSpan ThrottlingInterval { get; set; }

        void RaiseIfNeeded();
    }

    public interface IEventWithThrottlingFactory
    {
        IEventWithThrottling Create(TimeSpan throttlingInterval, bool raiseFirstTimeImmediately = false,
            TimerPriority priority = TimerPriority.Normal);
    }
}
