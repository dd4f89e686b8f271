namespace Android.App
{
    /// <summary>Keeps the channels and the notifications posted; a tap (Tap) sends the content intent.</summary>
    public sealed class NotificationManager : Java.Lang.Object
    {
        private readonly Dictionary<string, NotificationChannel> _channels = new Dictionary<string, NotificationChannel>();
        private readonly Dictionary<(string Tag, int Id), Notification> _active = new Dictionary<(string, int), Notification>();

        public IList<NotificationChannel> NotificationChannels
        {
            get
            {
                lock (_channels)
                {
                    return _channels.Values.ToList();
                }
            }
        }

        /// <summary>Notifications posted and not cancelled, by id.</summary>
        public IReadOnlyDictionary<int, Notification> Active
        {
            get
            {
                lock (_active)
                {
                    return _active.ToDictionary(p => p.Key.Id, p => p.Value);
                }
            }
        }

        /// <summary>
        /// This is always true in this stub; on a device it is false when the user has turned the
        /// app's notifications off.
        /// </summary>
        public bool AreNotificationsEnabled() => true;

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            lock (_channels)
            {
                // This stub replaces a channel with the same id outright. Android keeps the
                // existing channel and updates only some of its fields, such as the name and
                // description.
                _channels[channel.Id] = channel;
            }
        }

        public NotificationChannel GetNotificationChannel(string channelId)
        {
            lock (_channels)
            {
                return _channels.TryGetValue(channelId, out var channel) ? channel : null;
            }
        }

        public void Notify(int id, Notification notification) => Notify(null, id, notification);

        public void Notify(string tag, int id, Notification notification)
        {
            lock (_active)
            {
                // The notification is stored whatever its ChannelId; Android posts nothing for a
                // notification whose channel was never created.
                _active[(tag, id)] = notification;
            }
        }

        public void Cancel(int id) => Cancel(null, id);

        public void Cancel(string tag, int id)
        {
            lock (_active)
            {
                _active.Remove((tag, id));
            }
        }

        public void CancelAll()
        {
            lock (_active)
            {
                _active.Clear();
            }
        }

        /// <summary>The user taps a notification: its content intent is sent and, when auto-cancel, it goes away.</summary>
        public void Tap(int id)
        {
            Notification notification;
            lock (_active)
            {
                if (!_active.TryGetValue((null, id), out notification))
                {
                    return;
                }

                if ((notification.Flags & NotificationFlags.AutoCancel) != 0)
                {
                    _active.Remove((null, id));
                }
            }

            notification.ContentIntent?.Send();
        }
    }
}
