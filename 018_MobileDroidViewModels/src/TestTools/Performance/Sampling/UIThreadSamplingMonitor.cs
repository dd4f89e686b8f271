/*
 * Estimates UI thread responsiveness by probing it. A threading timer waits 50 ms, posts a
 * high-priority action to the UI dispatcher and times how long that action waits to run. When the
 * action runs, its wait is added to a running total and compared against the largest single wait.
 * The delay timer is then re-armed, so only one probe is outstanding at a time. A second timer,
 * every 1000 ms, publishes the waited share of the window as Loading along with the window's
 * longest wait.
 */
using System;
using System.Diagnostics;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Time;

namespace Mobile.Droid.ViewModels.TestTools.Performance.Sampling
{
    public class UIThreadSamplingMonitor : IUIThreadSamplingMonitor
    {
        private readonly Stopwatch _accumulatingWaitingStopwatch = new Stopwatch();
        private readonly object _syncObject = new object();
        private readonly Stopwatch _totalStopwatch = new Stopwatch();
        private readonly Stopwatch _oneOperationWaitingStopwatch = new Stopwatch();
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IThreadingTimer _delayTimer;
        private readonly IThreadingTimer _samplingTimer;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        /// <summary>
        /// Longest single wait seen in the current window; each sampling tick copies it to
        /// MaxWaitingTimeInMilliseconds and clears it.
        /// </summary>
        private int _pendingMaxWaitingTimeInMilliseconds;
        private const int DelayMilliseconds = 50;
        private const int SamplingIntervalMilliseconds = 1000;
        

        public UIThreadSamplingMonitor(IUIThreadDispatcher uiThreadDispatcher, ITimerFactory timerFactory, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            _delayTimer = timerFactory.CreateThreadingTimer(OnDelayTimerTick, DelayMilliseconds,
                DelayMilliseconds);
            _samplingTimer = timerFactory.CreateThreadingTimer(OnSamplingTimerTick, SamplingIntervalMilliseconds,
                SamplingIntervalMilliseconds);
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            _totalStopwatch.Start();
        }

        public int Loading { get; private set; }

        public int MaxWaitingTimeInMilliseconds { get; private set; }

        private void OnSamplingTimerTick()
        {
            lock (_syncObject)
            {
                // For example, probes waiting 10, 40 and 5 ms in a 1000 ms window give 55 * 100 /
                // 1000 = 5 (truncated) and a maximum of 40.
                Loading = (int) (_accumulatingWaitingStopwatch.ElapsedMilliseconds * 100 / _totalStopwatch.ElapsedMilliseconds);
                MaxWaitingTimeInMilliseconds = _pendingMaxWaitingTimeInMilliseconds;
                _pendingMaxWaitingTimeInMilliseconds = 0;
                _totalStopwatch.Reset();
                _totalStopwatch.Start();
                // A probe still waiting at the tick keeps its stopwatch running, so its remaining
                // wait is charged to the next window.
                var isRunning = _accumulatingWaitingStopwatch.IsRunning;
                _accumulatingWaitingStopwatch.Reset();
                if (isRunning)
                {
                    _accumulatingWaitingStopwatch.Start();
                }
            }
        }

        private void OnDelayTimerTick()
        {
            lock (_syncObject)
            {
                // Stopping the periodic delay timer here means no new probe starts until
                // OnActionExecuted re-arms it.
                _delayTimer.Stop();
            
                _accumulatingWaitingStopwatch.Start();
                _oneOperationWaitingStopwatch.Start();
            }

            // Posted outside the lock, with the token that Dispose cancels.
            _uiThreadDispatcher.ExecuteAsync(OnActionExecuted, DispatcherPriority.High, _privateCancellationToken.PublicToken);
        }

        private void OnActionExecuted()
        {
            lock (_syncObject)
            {
                _accumulatingWaitingStopwatch.Stop();
                _oneOperationWaitingStopwatch.Stop();

                // The one-operation stopwatch holds only this probe's wait, and Math.Max keeps the
                // window's worst case.
                _pendingMaxWaitingTimeInMilliseconds = Math.Max(_pendingMaxWaitingTimeInMilliseconds,
                    (int) _oneOperationWaitingStopwatch.ElapsedMilliseconds);
                _oneOperationWaitingStopwatch.Reset();

                // Change restarts the delay, so the next probe is posted 50 ms after this one ran.
                _delayTimer.Change(DelayMilliseconds);
            }
        }

        public void Dispose()
        {
            lock (_syncObject)
            {
                // Disposal runs under the same lock as the ticks and the probe completion, so none
                // of them runs partway through it.
                _privateCancellationToken.Cancel();
                _delayTimer.Stop();
                _delayTimer.Dispose();
                _samplingTimer.Stop();
                _samplingTimer.Dispose();
            }
        }
    }
}
