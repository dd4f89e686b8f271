/*
 * Asynchronously initialized service that may clear a Bundle and returns a bool result.
 */
using Android.OS;

using Mobile.Domain.Async;

namespace Mobile.Droid.miriNex.Views
{
	public interface IClearBundleIfNeededService : IAsyncInitializationObject
	{
		bool ClearIfNeeded(Bundle bundle);
	}
}
