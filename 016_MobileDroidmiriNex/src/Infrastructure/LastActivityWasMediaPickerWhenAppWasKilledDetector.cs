/*
 * Records whether a MediaPickerActivity was created before MainActivity in this process, a sign
 * that the process restarted into the media picker.
 */
using Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Bootstrapper;
using Plugin.Media;

namespace Mobile.Droid.miriNex.Infrastructure
{
    public class LastActivityWasMediaPickerWhenAppWasKilledDetector : ILastActivityWasMediaPickerWhenAppWasKilledDetector
    {
        private readonly IActivitiesLifecycleEventsSource _activitiesLifecycleEventsSource;

        public LastActivityWasMediaPickerWhenAppWasKilledDetector(IActivitiesLifecycleEventsSource activitiesLifecycleEventsSource)
        {
            _activitiesLifecycleEventsSource = activitiesLifecycleEventsSource;
            // Subscribes as soon as it is constructed, so it only sees activities created after
            // that point.
            _activitiesLifecycleEventsSource.ActivityCreated += OnActivityCreated;
        }

        #region Implementation of ILastActivityWasMediaPickerWhenAppWasKilledDetector

        public bool Value { get; private set; }

        #endregion

        private void OnActivityCreated(Android.App.Activity activity)
        {
            // MainActivity ends the watch. The handler unsubscribes, so Value is fixed from then
            // on; for example, a picker opened later never sets it.
            if (activity is MainActivity)
            {
                _activitiesLifecycleEventsSource.ActivityCreated -= OnActivityCreated;
                return;
            }

            if (activity is MediaPickerActivity)
            {
                Value = true;
            }
        }
    }
}
