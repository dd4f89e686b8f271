using Android.Content;
using Android.OS;

namespace Firebase.Analytics
{
    /// <summary>Analytics without a server: events are dropped.</summary>
    public sealed class FirebaseAnalytics : Java.Lang.Object
    {
        private static readonly FirebaseAnalytics _instance = new FirebaseAnalytics();

        private FirebaseAnalytics()
        {
        }

        public static FirebaseAnalytics GetInstance(Context context) => _instance;

        /// <summary>
        /// Empty, unlike Firebase, which logs the event for upload.
        /// </summary>
        public void LogEvent(string name, Bundle parameters)
        {
        }
    }
}
