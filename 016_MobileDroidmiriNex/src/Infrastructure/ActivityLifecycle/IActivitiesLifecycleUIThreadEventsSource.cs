/*
 * The same six activity lifecycle events, in a separate contract whose name ties them to the UI
 * thread.
 */
using System;

using Android.App;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle
{
	public interface IActivitiesLifecycleUIThreadEventsSource
	{
		event Action<Activity> ActivityCreated;
		
		event Action<Activity> ActivityDestroyed;

		event Action<Activity> ActivityResumed;

		event Action<Activity> ActivityPaused;

		event Action<Activity> ActivityStarted;

		event Action<Activity> ActivityStopped;
	}
}
