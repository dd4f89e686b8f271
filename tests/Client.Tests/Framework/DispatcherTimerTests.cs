/*
 * Tests DispatcherTimer with a fake system timer and a QueuedDispatcher, so each test decides when
 * the system timer fires and when queued ticks run. Fire calls the callback that the timer passed
 * to the factory, and the tests expect each fire to queue one tick that RunAll later runs. Change
 * records the due time and period the timer asks for and counts the calls, which shows how the
 * timer arms the system timer in each ScheduleMode.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Client.Tests.Support;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading;
using Xunit;

namespace Client.Tests.Framework
{
    public class DispatcherTimerTests
    {
        [Fact]
        public void Stop_DropsTickAlreadyQueuedInDispatcher()
        {
            var (timer, systemTimer, dispatcher) = Create(ScheduleMode.DoNotWaitForHandlerCompletion);
            var ticks = 0;
            timer.Tick += () => ticks++;
            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Start();

            // Two fires queue two ticks, and RunAll runs both.
            systemTimer.Fire();
            systemTimer.Fire();
            dispatcher.RunAll();
            // The third tick is queued before Stop. Stop drops it, so the next RunAll runs nothing
            // and the count stays at 2.
            systemTimer.Fire();
            timer.Stop();
            dispatcher.RunAll();

            Assert.Equal(2, ticks);
            // Stop disarms the system timer by setting an infinite due time.
            Assert.Equal(Timeout.InfiniteTimeSpan, systemTimer.DueTime);
        }

        [Fact]
        public void WaitMode_ArmsOneShotAndRearmsAfterHandlerWithIntervalSetInHandler()
        {
            var (timer, systemTimer, dispatcher) = Create(ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
            var ticks = 0;
            timer.Interval = TimeSpan.FromSeconds(3);
            timer.Tick += () =>
            {
                ticks++;
                timer.Interval = TimeSpan.FromSeconds(5);
            };
            timer.Start();

            // Wait mode arms a one-shot timer: the due time is the interval and the period is
            // infinite.
            Assert.Equal(TimeSpan.FromSeconds(3), systemTimer.DueTime);
            Assert.Equal(Timeout.InfiniteTimeSpan, systemTimer.Period);
            // Saves the change count so the test can show that handling one tick rearms the timer
            // exactly once.
            var changesBeforeTick = systemTimer.Changes;

            systemTimer.Fire();
            dispatcher.RunAll();

            Assert.Equal(1, ticks);
            Assert.Equal(changesBeforeTick + 1, systemTimer.Changes);
            // The rearm uses the 5-second interval set inside the handler, so it happens after the
            // handler has finished.
            Assert.Equal(TimeSpan.FromSeconds(5), systemTimer.DueTime);
            Assert.Equal(Timeout.InfiniteTimeSpan, systemTimer.Period);
        }

        private static (DispatcherTimer, FakeSystemTimer, QueuedDispatcher) Create(ScheduleMode mode)
        {
            var systemTimer = new FakeSystemTimer();
            var dispatcher = new QueuedDispatcher();
            var timer = new DispatcherTimer(dispatcher, new TimerSessionFactory(), systemTimer, mode);
            return (timer, systemTimer, dispatcher);
        }

        /// <summary>
        /// Acts as both the factory and the timer: Create keeps the callback and returns itself.
        /// </summary>
        private class FakeSystemTimer : ISystemTimersFactory, ISystemTimer
        {
            private Action _callback;

            public TimeSpan DueTime { get; private set; } = Timeout.InfiniteTimeSpan;
            public TimeSpan Period { get; private set; } = Timeout.InfiniteTimeSpan;
            public int Changes { get; private set; }

            public ISystemTimer Create(Action callback, int dueTime, int period)
            {
                _callback = callback;
                return this;
            }

            public void Fire() => _callback();

            /// <summary>
            /// Converts milliseconds to TimeSpan, so both overloads record their values the same
            /// way.
            /// </summary>
            public bool Change(int dueTime, int period) => Change(TimeSpan.FromMilliseconds(dueTime), TimeSpan.FromMilliseconds(period));

            public bool Change(TimeSpan dueTime, TimeSpan period)
            {
                Changes++;
                DueTime = dueTime;
                Period = period;
                return true;
            }

            public void Dispose()
            {
            }
        }

    }
}
