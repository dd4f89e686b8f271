/*
 * Measures what share of each one-second window a dispatcher spends running actions. Started and
 * Finished events start and stop a busy stopwatch. A main-thread timer fires every second, divides
 * busy time by the window's total time, resets both stopwatches and raises Changed. Every
 * stopwatch access takes _syncObject, so the event handlers and the timer tick never touch the
 * stopwatches at the same moment. Dispose unsubscribes both events and disposes the timer.
 */
using System;
using System.Diagnostics;
using Common.Domain.Timers;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Threading;

namespace Mobile.Droid.ViewModels.TestTools.Performance.Loading
{
    public class LoadingMonitor : ILoadingMonitor
    {
        private readonly Stopwatch _busyTimeStopwatch;
        private readonly IThreadDispatcherEvents _threadDispatcherEvents;
        private readonly IActiveStateMainThreadTimer _timer;
        private readonly Stopwatch _totalTimeStopwatch;
        private readonly object _syncObject = new object();

        public LoadingMonitor(IThreadDispatcherEvents threadDispatcherEvents, IActiveStateMainThreadTimerFactory timerFactory)
        {
            _threadDispatcherEvents = threadDispatcherEvents;
            _busyTimeStopwatch = new Stopwatch();
            _totalTimeStopwatch = new Stopwatch();
            // The total stopwatch runs from construction, so the first window covers the time
            // since the monitor was created.
            _totalTimeStopwatch.Start();
            _threadDispatcherEvents.Started += OnStarted;
            _threadDispatcherEvents.Finished += OnFinished;
            _timer = timerFactory.CreateActiveStateMainThreadTimer(OnTimerTick, TimeSpan.FromSeconds(1), true, ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
        }

        public int Loading { get; private set; }

        public event Action Changed;

        private void OnTimerTick()
        {
            lock (_syncObject)
            {
                // This is an integer percentage of busy time over window length, truncated. For
                // example, 250 ms busy in a 1000 ms window gives 250 * 100 / 1000 = 25.
                Loading = (int) (_busyTimeStopwatch.ElapsedMilliseconds * 100 / _totalTimeStopwatch.ElapsedMilliseconds);
                var isRunning = _busyTimeStopwatch.IsRunning;
                _busyTimeStopwatch.Reset();
                // If an action is still running at the tick, the busy stopwatch is restarted. The
                // rest of that action then counts toward the next window instead of being dropped.
                if (isRunning)
                {
                    _busyTimeStopwatch.Start();
                }
                _totalTimeStopwatch.Reset();
                _totalTimeStopwatch.Start();
            }

            // Raised after the lock is released, so subscribers such as LoadingViewModel run
            // without holding _syncObject.
            Changed.Raise();
        }

        private void OnFinished(DispatcherPriority priority)
        {
            lock (_syncObject)
            {
                _busyTimeStopwatch.Stop();
            }
        }

        private void OnStarted(DispatcherPriority priority, Action action)
        {
            lock (_syncObject)
            {
                _busyTimeStopwatch.Start();
            }
        }

        public void Dispose()
        {
            _threadDispatcherEvents.Started -= OnStarted;
            _threadDispatcherEvents.Finished -= OnFinished;
            _timer.Dispose();
        }
    }
}
