/*
 * Runs UI-thread actions right away only while both the foreground state and the main activity
 * state are active, and queues them otherwise. After either state raises Activated, queued actions
 * are drained one per dispatcher turn. Draining stops as soon as a state goes inactive, the main
 * activity pauses or the queue empties. The queue and the draining flag are touched only from
 * UI-thread paths.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.ActivityLifecycle;

namespace Mobile.Droid.Infrastructure.Services
{
    public class ForegroundStateSchedulerUIThreadService : IForegroundStateSchedulerUIThreadService
    {
        private readonly IForegroundUIThreadApplicationState _foregroundUIThreadApplicationState;
        private readonly IMainActivityUIThreadApplicationState _mainActivityUIApplicationState;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        /// <summary>
        /// True while a drain chain is scheduled or running; it stops a second Activated event from
        /// starting a parallel chain.
        /// </summary>
        private bool _executingPendingActions;
        private readonly Queue<Action> _queue = new Queue<Action>();

        public ForegroundStateSchedulerUIThreadService(
            IForegroundUIThreadApplicationState foregroundUIThreadApplicationState,
            IUIThreadDispatcher uiThreadDispatcher,
            IMainActivityUIThreadApplicationState mainActivityUIApplicationState
        )
        {
            _foregroundUIThreadApplicationState = foregroundUIThreadApplicationState;
            _uiThreadDispatcher = uiThreadDispatcher;
            _mainActivityUIApplicationState = mainActivityUIApplicationState;

            _foregroundUIThreadApplicationState.Activated += OnAnyStateActivated;
            _mainActivityUIApplicationState.Activated += OnAnyStateActivated;
        }

        private bool IsOneOfApplicationStatesInactive => !_foregroundUIThreadApplicationState.IsActive || !_mainActivityUIApplicationState.IsActive;
        private bool IsMainActivityPaused => _mainActivityUIApplicationState.IsPaused;
        /// <summary>
        /// A non-empty queue forces new actions to queue too, so they never run ahead of older
        /// pending ones even when both states are active.
        /// </summary>
        private bool IsSchedulingRequired => IsOneOfApplicationStatesInactive || _queue.Count > 0;

        public void ExecuteOrSchedule(Action action)
        {
            ThreadAssert.IsUI();
            if (IsSchedulingRequired)
            {
                _queue.Enqueue(action);
                return;
            }
            action();
        }

        private void OnAnyStateActivated()
        {
            ThreadAssert.IsUI();
            if (_executingPendingActions)
            {
                return;
            }
            _executingPendingActions = true;
            ScheduleNextActionToUIThreadDispatcher();
        }

        private void ScheduleNextActionToUIThreadDispatcher()
        {
            _uiThreadDispatcher.ExecuteAsync(TryToExecuteNextAction, DispatcherPriority.Middle, PublicCancellationToken.None);
        }

        private void TryToExecuteNextAction()
        {
            // Draining also stops when the main activity is paused, which ExecuteOrSchedule does
            // not check; the remaining actions wait for the next Activated event, which starts a
            // new chain.
            if (IsOneOfApplicationStatesInactive || IsMainActivityPaused || _queue.Count == 0)
            {
                _executingPendingActions = false;
                return;
            }

            // Only one action runs per dispatcher turn and the next one is scheduled after it, so
            // other dispatcher work can run between queued actions.
            _queue.Dequeue()();
            ScheduleNextActionToUIThreadDispatcher();
        }

        public void Dispose()
        {
            _foregroundUIThreadApplicationState.Activated -= OnAnyStateActivated;
            _mainActivityUIApplicationState.Activated -= OnAnyStateActivated;
        }
    }
}
