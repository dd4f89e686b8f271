/*
 * Callback that receives an activity result: the request code, the Android result code and the
 * returned Intent.
 */
using Android.App;
using Android.Content;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling
{
	public interface IActivityResultsHandler
	{
		void OnActivityResult(int requestCode, Result resultCode, Intent data);
	}
}
