/*
 * Declares one event for each Android activity lifecycle stage, from creation to destruction; each
 * event carries the affected Activity.
 */
using System;

using Android.App;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle
{
	public interface IActivitiesLifecycleEventsSource
	{
		event Action<Activity> ActivityCreated;

		event Action<Activity> ActivityDestroyed;

		event Action<Activity> ActivityResumed;

		event Action<Activity> ActivityPaused;

		event Action<Activity> ActivityStarted;

		event Action<Activity> ActivityStopped;
	}
}
