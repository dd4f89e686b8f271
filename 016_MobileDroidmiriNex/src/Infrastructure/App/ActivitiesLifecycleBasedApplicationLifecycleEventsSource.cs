/*
 * Turns per-activity start and stop notifications into application-wide foreground and background
 * events by counting started activities. The constructor subscribes to the activity source, and
 * Dispose removes those subscriptions. Each transition raises two events. The first is raised
 * directly inside the activity callback. The second is raised after awaiting the main-thread
 * dispatcher, so it runs on the main thread. The explicit interface events map the two interfaces'
 * same-named events onto four private events, so a subscriber picks the thread by the interface it
 * subscribes through.
 */
using System;
using Android.App;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Infrastructure.Application;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    [UsedImplicitly]
    public class ActivitiesLifecycleBasedApplicationLifecycleEventsSource : IApplicationLifecycleEventsSource, IApplicationLifecycleUIThreadEventsSource, IDisposable
    {
        /// <summary>
        /// Count of activities currently between start and stop. Foreground is entered when it goes
        /// from 0 to 1, and background when it falls back to 0. It is read and changed without any
        /// locking.
        /// </summary>
        private int _startedActivitiesCount = 0;
        
        private readonly IActivitiesLifecycleUIThreadEventsSource _activitiesLifecycleUIThreadEventsSource;
        private readonly Core.Framework.Extension.Threading.IMainThreadDispatcher _mainThreadDispatcher;
        
        public ActivitiesLifecycleBasedApplicationLifecycleEventsSource(
            IActivitiesLifecycleUIThreadEventsSource activitiesLifecycleUIThreadEventsSource,
            Core.Framework.Extension.Threading.IMainThreadDispatcher mainThreadDispatcher)
        {
            _activitiesLifecycleUIThreadEventsSource = activitiesLifecycleUIThreadEventsSource;
            _mainThreadDispatcher = mainThreadDispatcher;

            _activitiesLifecycleUIThreadEventsSource.ActivityStarted += OnActivityStarted;
            _activitiesLifecycleUIThreadEventsSource.ActivityStopped += OnActivityStopped;
        }

        event Action IApplicationLifecycleEventsSource.EnterForeground
        {
            add => EnterForegroundInMainThread += value;
            remove => EnterForegroundInMainThread -= value;
        }

        event Action IApplicationLifecycleEventsSource.EnterBackground
        {
            add => EnterBackgroundInMainThread += value;
            remove => EnterBackgroundInMainThread -= value;
        }

        event Action IApplicationLifecycleUIThreadEventsSource.EnterBackground
        {
            add => EnterBackgroundInUIThread += value;
            remove => EnterBackgroundInUIThread -= value;
        }

        event Action IApplicationLifecycleUIThreadEventsSource.EnterForeground
        {
            add => EnterForegroundInUIThread += value;
            remove => EnterForegroundInUIThread -= value;
        }

        private async void OnActivityStarted(Activity activity)
        {
            // Example trace: A starts (count 1, foreground raised), B starts (count 2, return), A
            // stops (count 1, return), B stops (count 0, background raised).
            _startedActivitiesCount++;
            if (_startedActivitiesCount > 1)
            {
                return;
            }

            EnterForegroundInUIThread?.Invoke();

            // Awaiting the dispatcher continues the rest of the method on the main thread, so the
            // main-thread event always follows the UI-thread one and is not raised inside the
            // activity callback.
            await _mainThreadDispatcher;
            EnterForegroundInMainThread?.Invoke();
        }

        private async void OnActivityStopped(Activity activity)
        {
            _startedActivitiesCount--;
            // Background is raised whenever the count is zero or lower after the decrement.
            if (_startedActivitiesCount > 0)
            {
                return;
            }
            
            EnterBackgroundInUIThread?.Invoke();
            await _mainThreadDispatcher;
            EnterBackgroundInMainThread?.Invoke();
        }

        /// <summary>
        /// After this, start and stop notifications no longer change the count or raise any
        /// lifecycle event.
        /// </summary>
        public void Dispose()
        {
            _activitiesLifecycleUIThreadEventsSource.ActivityStarted -= OnActivityStarted;
            _activitiesLifecycleUIThreadEventsSource.ActivityStopped -= OnActivityStopped;
        }

        private event Action EnterForegroundInMainThread;
        private event Action EnterBackgroundInMainThread;

        private event Action EnterForegroundInUIThread;
        private event Action EnterBackgroundInUIThread;
    }
}
