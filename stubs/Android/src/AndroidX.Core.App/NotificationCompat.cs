/*
 * Turns the builder's settings into a platform Notification and posts it through the system
 * NotificationManager; the channel id is kept on the builder but never put into the built
 * notification, unlike AndroidX.
 */
using Android.App;
using Android.Content;
using Android.OS;

namespace AndroidX.Core.App
{
    /// <summary>Builds platform notifications.</summary>
    public class NotificationCompat : Java.Lang.Object
    {
        public const int PriorityMin = -2;
        public const int PriorityLow = -1;
        public const int PriorityDefault = 0;
        public const int PriorityHigh = 1;
        public const int PriorityMax = 2;
        public const string ExtraTitle = "android.title";
        public const string ExtraText = "android.text";
        public const string ExtraBigText = "android.bigText";

        /// <summary>Collects a notification's parts; Build makes the platform Notification.</summary>
        public class Builder : Java.Lang.Object
        {
            private readonly List<(int Icon, string Title, PendingIntent Intent)> _actions = new List<(int, string, PendingIntent)>();
            private string _title;
            private string _text;
            private bool _autoCancel;
            private PendingIntent _contentIntent;
            private int _visibility;
            private int _smallIcon;
            private int _color;
            private Style _style;
            private int _priority;
            /// <summary>
            /// This starts at 0 and stays there unless SetWhen is called, whereas AndroidX's
            /// builder starts it at the current time.
            /// </summary>
            private long _when;
            private long[] _vibrate;
            private Android.Net.Uri _sound;

            public Builder(Context context, string channelId)
            {
                ChannelId = channelId;
            }

            public string ChannelId { get; }

            public Builder SetContentTitle(string title) => Set(() => _title = title);

            public Builder SetContentText(string text) => Set(() => _text = text);

            public Builder SetAutoCancel(bool autoCancel) => Set(() => _autoCancel = autoCancel);

            public Builder SetContentIntent(PendingIntent intent) => Set(() => _contentIntent = intent);

            public Builder SetVisibility(int visibility) => Set(() => _visibility = visibility);

            public Builder SetSmallIcon(int icon) => Set(() => _smallIcon = icon);

            public Builder SetColor(int argb) => Set(() => _color = argb);

            public Builder SetStyle(Style style) => Set(() => _style = style);

            public Builder SetPriority(int priority) => Set(() => _priority = priority);

            public Builder SetWhen(long when) => Set(() => _when = when);

            public Builder SetVibrate(long[] pattern) => Set(() => _vibrate = pattern);

            public Builder SetSound(Android.Net.Uri sound) => Set(() => _sound = sound);

            public Builder AddAction(int icon, string title, PendingIntent intent) => Set(() => _actions.Add((icon, title, intent)));

            public Notification Build()
            {
                var extras = new Bundle();
                extras.PutString(ExtraTitle, _title);
                extras.PutString(ExtraText, _text);
                if (_style is BigTextStyle bigText)
                    extras.PutString(ExtraBigText, bigText.Text);
                return new Notification
                {
                    Extras = extras,
                    When = _when,
                    Icon = _smallIcon,
                    Color = _color,
                    Priority = _priority,
                    Visibility = (NotificationVisibility)_visibility,
                    ContentIntent = _contentIntent,
                    Flags = _autoCancel ? NotificationFlags.AutoCancel : 0,
                    Vibrate = _vibrate,
                    Sound = _sound,
                    Actions = _actions.Select(a => new Notification.Action(a.Icon, a.Title, a.Intent)).ToArray(),
                };
            }

            private Builder Set(Action set)
            {
                set();
                return this;
            }
        }

        public abstract class Style : Java.Lang.Object
        {
        }

        public class BigTextStyle : Style
        {
            public string Text { get; private set; }

            public BigTextStyle BigText(string text)
            {
                Text = text;
                return this;
            }
        }
    }

    /// <summary>Posts notifications through the platform NotificationManager.</summary>
    public sealed class NotificationManagerCompat : Java.Lang.Object
    {
        private readonly Context _context;

        private NotificationManagerCompat(Context context) => _context = context;

        public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat(context);

        /// <summary>
        /// Always true here, whereas AndroidX asks the system whether this app's notifications are
        /// enabled.
        /// </summary>
        public bool AreNotificationsEnabled() => true;

        public void Notify(int id, Notification notification) => Manager.Notify(id, notification);

        public void Notify(string tag, int id, Notification notification) => Manager.Notify(tag, id, notification);

        public void Cancel(int id) => Manager.Cancel(id);

        public void CancelAll() => Manager.CancelAll();

        private NotificationManager Manager => (NotificationManager)_context.GetSystemService(Context.NotificationService);
    }
}
