/*
 * Checks that the subscription aggregator gathers the subscribe and unsubscribe calls made between
 * two timer ticks and reports only their net effect in one Tick event. The aggregator creates its
 * timer through a hand-driven factory. The factory keeps the last timer it made, so the test can
 * check whether that timer is running and can fire it. Fire runs the timer's handlers only while
 * the timer is started, so a tick can happen only if the aggregator started the timer itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Infrastructure.Server.Quotes;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using Xunit;

namespace Client.Tests.Infrastructure
{
    public class SubscriptionAggregatorTests
    {
        [Fact]
        public void Tick_CarriesOnlyNetChangesOfTheInterval()
        {
            var timerFactory = new ManualTimerFactory();
            // Time never passes here: the only ticks are the ones the test raises with Fire, so
            // the 200 ms interval has no effect on the outcome.
            var aggregator = new SubscriptionAggregator<long>(TimeSpan.FromMilliseconds(200), timerFactory);
            var ticks = new List<SubscriptionAggregatorEventAgrs<long>>();
            aggregator.Tick += ticks.Add;

            // Symbol 2 is subscribed and then unsubscribed before any tick, so the two calls
            // cancel and the tick must name 2 in neither list, while 1 and 3 each keep their
            // single pending change.
            aggregator.SubscribeTo(1, 2);
            aggregator.UnsubscribeFrom(2, 3);
            // The first pending change must start the timer, because Fire below does nothing on a
            // stopped timer and the single tick would never arrive.
            Assert.True(timerFactory.Timer.IsStarted);
            timerFactory.Timer.Fire();

            var tick = Assert.Single(ticks);
            Assert.Equal(new long[] { 1 }, tick.SymbolsToSubscribe);
            Assert.Equal(new long[] { 3 }, tick.SymbolsToUnsubscribe);
            // Once the tick has been delivered with nothing left pending, the aggregator must have
            // stopped its timer again.
            Assert.False(timerFactory.Timer.IsStarted);
        }

        private sealed class ManualTimerFactory : IPowerConsumingMainThreadTimerFactory
        {
            /// <summary>
            /// Holds the timer from the latest Create call; a later Create replaces it, so the test
            /// only ever sees the newest timer.
            /// </summary>
            public ManualTimer Timer { get; private set; }

            public IPowerConsumingMainThreadTimer Create(ScheduleMode scheduleMode = ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks)
            {
                return Timer = new ManualTimer { ScheduleMode = scheduleMode };
            }

            /// <summary>
            /// Builds on the first overload, so this timer also becomes Timer; the handler is
            /// attached before the optional start, so a started timer already has its handler.
            /// </summary>
            public IPowerConsumingMainThreadTimer Create(Action onTick, TimeSpan interval, bool started = false, TimerPriority priority = TimerPriority.Normal,
                ScheduleMode scheduleMode = ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks)
            {
                var timer = (ManualTimer)Create(scheduleMode);
                timer.Interval = interval;
                timer.Priority = priority;
                timer.Tick += onTick;
                if (started)
                {
                    timer.Start();
                }
                return timer;
            }
        }

        private sealed class ManualTimer : IPowerConsumingMainThreadTimer
        {
            public TimerPriority Priority { get; set; }
            public TimeSpan Interval { get; set; }
            public bool IsStarted { get; private set; }
            public bool IsDisposed { get; private set; }
            public ScheduleMode ScheduleMode { get; set; }
            public event Action Tick;
            public event Action<DispatcherTimer> Disposed;

            public void Start() => IsStarted = true;
            public void Stop() => IsStarted = false;
            public void Dispose() => IsDisposed = true;

            /// <summary>
            /// Raises Tick synchronously on the calling thread, and only while started, so a test
            /// can tell whether the code under test started the timer.
            /// </summary>
            public void Fire()
            {
                if (IsStarted)
                {
                    Tick?.Invoke();
                }
            }
        }
    }
}
