/*
 * Exposes the Application's activity lifecycle callback registration, its removal, and the
 * ContentResolver through an interface.
 */
using Android.App;
using Android.Content;

namespace Mobile.Droid.miriNex.Infrastructure
{
	public interface IDroidApplication
	{
	    void RegisterActivityLifecycleCallbacks(Application.IActivityLifecycleCallbacks listener);

	    void UnregisterActivityLifecycleCallbacks(Application.IActivityLifecycleCallbacks listener);

	    ContentResolver ContentResolver { get; }
	}
}
