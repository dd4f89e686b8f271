using Android.OS;

namespace Android.App
{
    /// <summary>What a notification shows (title and text in Extras) and does when tapped.</summary>
    public class Notification : Java.Lang.Object
    {
        public const string ExtraTitle = "android.title";
        public const string ExtraText = "android.text";

        public string ChannelId { get; set; }

        public Bundle Extras { get; set; } = new Bundle();

        public int Icon { get; set; }

        public int Color { get; set; }

        public int Priority { get; set; }

        public long When { get; set; }

        public NotificationVisibility Visibility { get; set; }

        public NotificationFlags Flags { get; set; }

        public PendingIntent ContentIntent { get; set; }

        public long[] Vibrate { get; set; }

        public Android.Net.Uri Sound { get; set; }

        public Action[] Actions { get; set; } = Array.Empty<Action>();

        public class Action : Java.Lang.Object
        {
            public Action(int icon, string title, PendingIntent intent)
            {
                Icon = icon;
                Title = title;
                ActionIntent = intent;
            }

            public int Icon { get; }

            public string Title { get; }

            public PendingIntent ActionIntent { get; }
        }

        /// <summary>
        /// Android's Notification.ToString lists fields such as the channel and flags, not the
        /// title and text.
        /// </summary>
        public override string ToString() => $"Notification({Extras.GetString(ExtraTitle)}: {Extras.GetString(ExtraText)})";
    }
}
