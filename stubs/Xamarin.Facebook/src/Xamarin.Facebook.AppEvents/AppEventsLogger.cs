/*
 * NewLogger ignores its context, which the Facebook SDK builds the logger from.
 */
using Android.Content;
using Android.OS;

namespace Xamarin.Facebook.AppEvents
{
    /// <summary>App events without a server: events are dropped.</summary>
    public sealed class AppEventsLogger : Java.Lang.Object
    {
        private AppEventsLogger()
        {
        }

        public static AppEventsLogger NewLogger(Context context) => new AppEventsLogger();

        public void LogEvent(string eventName, Bundle parameters)
        {
        }
    }
}
