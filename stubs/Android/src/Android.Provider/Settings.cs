using Android.Content;

namespace Android.Provider
{
    public sealed class Settings
    {
        public sealed class Secure
        {
            public const string AndroidId = "android_id";

            /// <summary>The device's settings; the Android id is a fixed id of this stand-in device.</summary>
            public static string GetString(ContentResolver resolver, string name) => name == AndroidId ? "5d1e0000a11d0001" : null;
        }

        public sealed class System
        {
            public static Android.Net.Uri DefaultNotificationUri => Android.Net.Uri.Parse("content://settings/system/notification_sound");

            public static Android.Net.Uri DefaultRingtoneUri => Android.Net.Uri.Parse("content://settings/system/ringtone");

            /// <summary>
            /// Null for every name, while Android returns the stored setting's value.
            /// </summary>
            public static string GetString(ContentResolver resolver, string name) => null;
        }
    }
}
