/*
 * Defers actions until a recycler view has stopped scrolling for a short time. Each scroll event
 * marks the view as recently scrolled and restarts a one-shot timer. When the timer fires, the
 * state becomes idle and queued actions run one per low-priority UI dispatcher turn. A new scroll
 * pauses draining and leaves the remaining actions queued. Dispose stops listening, cancels the
 * dispatch token and stops the timer.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Common.Domain.TestInstrumentation;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Droid.Infrastructure.Services
{
    public class RecyclerViewIdleService : MemoryTrackingObject, IRecyclerViewIdleService, IRecyclerEventsListener
    {
        /// <summary>
        /// Idle delay in milliseconds. A scroll at time 0 with no further scroll makes the timer
        /// fire at about 200, while a second scroll at 150 moves that to about 350.
        /// </summary>
        public const int IdleTimeoutMilliseconds = 200;

        private readonly IRecyclerViewEvents _recyclerViewEvents;
        private readonly ISystemTimer _timer;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IPrivateCancellationToken _cancellationToken = new PrivateCancellationToken();
        private RecyclerViewIdleServiceState _state;
        private readonly Queue<IdleOperation> _operationQueue = new Queue<IdleOperation>();

        public RecyclerViewIdleService(IRecyclerViewEvents recyclerViewEvents,
            ISystemTimersFactory timerFactory,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            ThreadAssert.IsUI();
            _recyclerViewEvents = recyclerViewEvents;
            _uiThreadDispatcher = uiThreadDispatcher;
            _recyclerViewEvents.Event.AddListener(this, true);
            // Created with infinite due time and period, so it stays silent until a scroll starts
            // it.
            _timer = timerFactory.Create(OnThreadingTimerTick, Timeout.Infinite, Timeout.Infinite);
        }

        public void OnScrollChanged()
        {
            _state = RecyclerViewIdleServiceState.ScrolledRecently;
            StopTimer();
            StartTimer();
        }

        public void ExecuteWhenIdle(Action action, string operationLabel, IPublicCancellationToken cancellationToken)
        {
            ThreadAssert.IsUI();
            _operationQueue.Enqueue(new IdleOperation(action, operationLabel, cancellationToken));
            // While the view was scrolled recently, the action just waits in the queue, and the
            // next timer tick schedules draining.
            if (_state == RecyclerViewIdleServiceState.Idle)
            {
                ScheduleNextOperation();
            }
        }

        private void OnThreadingTimerTick()
        {
            StopTimer();
            _state = RecyclerViewIdleServiceState.Idle;
            ScheduleNextOperation();
        }

        private void ScheduleNextOperation()
        {
            _uiThreadDispatcher.ExecuteAsync(ExecuteNextOperation, DispatcherPriority.Low, _cancellationToken.PublicToken);
        }

        private void ExecuteNextOperation()
        {
            // Returning here ends the chain; a later tick or an enqueue while idle starts a new
            // one.
            if (_operationQueue.Count == 0 || _state == RecyclerViewIdleServiceState.ScrolledRecently)
            {
                return;
            }

            var item = _operationQueue.Dequeue();
            // A cancelled item is still dequeued but skipped, and the chain moves on to the next
            // item.
            if (item.CancellationToken.IsCanceled == false)
            {
                using (TestToolsPerformanceLog.Measure("RecyclerViewIdleService " + item.Label))
                {
                    item.Action();
                }
            }

            ScheduleNextOperation();
        }

        private void StartTimer()
        {
            // The period is infinite, so each start gives a single tick.
            _timer.Change(IdleTimeoutMilliseconds, Timeout.Infinite);
        }

        private void StopTimer()
        {
            _timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        public void Dispose()
        {
            ThreadAssert.IsUI();
            _recyclerViewEvents.Event.RemoveListener(this);
            _cancellationToken.Cancel();
            StopTimer();
        }
    }
}
