/*
 * Marks the application as alive when the first activity is created. The constructor subscribes to
 * activity-created notifications. The first notification sets IsActive to true and removes the
 * subscription, so later activities change nothing. Until then IsActive keeps whatever value the
 * base class holds.
 */
using Android.App;
using Common.Infrastructure.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle;

namespace Mobile.Droid.miriNex.Infrastructure.App.States
{
    [UsedImplicitly]
    public class AliveApplicationState: ApplicationStateBase, IAliveApplicationState
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AliveApplicationState");
        private readonly IActivitiesLifecycleEventsSource _activitiesLifecycleEventsSource;

        public AliveApplicationState(IActivitiesLifecycleEventsSource activitiesLifecycleEventsSource)
        {
            _activitiesLifecycleEventsSource = activitiesLifecycleEventsSource;
            _activitiesLifecycleEventsSource.ActivityCreated += OnActivityCreated;
        }
        
        private void OnActivityCreated(Activity activity)
        {
            _activitiesLifecycleEventsSource.ActivityCreated -= OnActivityCreated;
            
            _logger.Info("AliveApplicationState Activated");
            IsActive = true;
        }
    }
}
