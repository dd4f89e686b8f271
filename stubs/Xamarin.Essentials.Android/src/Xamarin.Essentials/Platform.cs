using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The Android-only part of Xamarin.Essentials' <c>Platform</c> (NuGet's portable build has no <c>Platform</c>).
    /// Permissions on this device are answered when asked, so no request waits for <see cref="OnRequestPermissionsResult"/>.
    /// </summary>
    public static class Platform
    {
        public static Context AppContext => Application.Context;

        public static Activity CurrentActivity { get; private set; }

        public static void Init(Activity activity, Bundle bundle)
        {
            CurrentActivity = activity;
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}
