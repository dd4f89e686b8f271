namespace Android.App
{
    public sealed class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public NotificationChannel(string id, Java.Lang.ICharSequence name, NotificationImportance importance)
            : this(id, name?.ToString(), importance)
        {
        }

        public string Id { get; }

        public string Name { get; set; }

        public NotificationImportance Importance { get; set; }

        public string Description { get; set; }

        public bool ShouldVibrate { get; private set; }

        public Android.Net.Uri Sound { get; private set; }

        public NotificationVisibility LockscreenVisibility { get; set; }

        public void EnableVibration(bool vibration) => ShouldVibrate = vibration;

        /// <summary>
        /// The lights setting is dropped here; Android records it and reports it through
        /// ShouldShowLights.
        /// </summary>
        public void EnableLights(bool lights)
        {
        }

        /// <summary>
        /// The audio attributes are ignored here; Android stores them with the sound.
        /// </summary>
        public void SetSound(Android.Net.Uri sound, Android.Media.AudioAttributes audioAttributes) => Sound = sound;
    }
}
