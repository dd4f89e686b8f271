/*
 * Collapses bursts of RaiseIfNeeded calls into one Raised event per throttling interval, driven by
 * a main-thread timer. RaiseIfNeeded marks a pending request and starts the timer if it is idle,
 * optionally raising at once. Each tick raises if a request is pending and otherwise stops the
 * timer, so the timer runs only while requests keep arriving.
 */
using System;

using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading.Timers;

namespace Common.Domain.Timers
{
    public class EventWithThrottling : IEventWithThrottling
    {
        private readonly bool _raiseFirstTimeImmediately;
        private readonly IActiveStateMainThreadTimer _timer;

        /// <summary>
        /// Set by every request and cleared whenever Raised fires; each tick reads it to decide
        /// between raising and going idle.
        /// </summary>
        private bool _needToRaise;

        public EventWithThrottling(TimeSpan throttlingInterval, TimerPriority priority,
            bool raiseFirstTimeImmediately, IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory)
        {
            _raiseFirstTimeImmediately = raiseFirstTimeImmediately;
            _timer = activeStateMainThreadTimerFactory.Create(ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
            _timer.Tick += OnTick;
            _timer.Priority = priority;
            _timer.Interval = throttlingInterval;
        }

        public TimeSpan ThrottlingInterval
        {
            get => _timer.Interval;
            set => _timer.Interval = value;
        }

        public event Action Raised;

        public void RaiseIfNeeded()
        {
            _needToRaise = true;

            // While the timer is running, the request simply waits for the next tick.
            if (_timer.IsStarted)
            {
                return;
            }

            // With immediate raising, the first call raises at once. Calls during the next
            // interval set the flag again, so the next tick raises once, and a tick with no new
            // calls stops the timer.
            _timer.Start();
            if (_raiseFirstTimeImmediately)
            {
                Raise();
            }
        }
        
        private void Raise()
        {
            // The flag is cleared before notifying, so a handler that calls RaiseIfNeeded
            // schedules another raise for the next tick.
            _needToRaise = false;
            Raised.Raise();
        }

        private void OnTick()
        {
            if (_needToRaise)
            {
                Raise();
            }
            else
            {
                _timer.Stop();
            }
        }

        public void Dispose()
        {
            // The handler is detached before the timer is stopped and disposed, so no later tick
            // reaches OnTick.
            _timer.Tick -= OnTick;
            _timer.Stop();
            _timer.Dispose();
        }
    }
}
