/*
 * Converts between UTC and user time by adding or subtracting a user-chosen offset held in
 * storage. A change made through the setter or reported by the storage's Updated event raises
 * TimeOffsetChanged and then notifies the listener-based event. Dispose unsubscribes from the
 * storage.
 */
using System;
using Common.Domain.Extensions;
using Common.Domain.Application.Events;
using Common.Domain.Time;
using Common.Domain.User;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Services
{
    [Export(InstanceKind.Single, typeof(IUserTimeOffsetService))]
    public sealed class UserTimeOffsetService : IUserTimeOffsetService
    {
        private readonly IUserTimeOffsetStorage _userTimeOffsetStorage;
        private readonly Event<IUserTimeOffsetChangedEventListener> _userTimeOffsetChangedEvent = 
            new Event<IUserTimeOffsetChangedEventListener>();

        public UserTimeOffsetService(IUserTimeOffsetStorage userTimeOffsetStorage)
        {
            _userTimeOffsetStorage = userTimeOffsetStorage;
            _userTimeOffsetStorage.Updated += UserTimeOffsetStorageUpdated;
        }

        public event Action TimeOffsetChanged;

        public IEvent<IUserTimeOffsetChangedEventListener> UserTimeOffsetChangedEvent
        {
            get
            {
                return _userTimeOffsetChangedEvent;
            }
        }

        /// <summary>
        /// Comes from the machine's local time zone and is independent of the stored user offset.
        /// </summary>
        public TimeSpan LocalMachineTimeOffset { get { return TimeZoneInfo.Local.GetUtcOffset(); } }

        public TimeSpan UserTimeOffset 
        { 
            get { return _userTimeOffsetStorage.TimeOffset; } 
            set
            {
                // Setting the current value again returns early, so no notification is sent.
                if (_userTimeOffsetStorage.TimeOffset == value)
                {
                    return;
                }

                _userTimeOffsetStorage.TimeOffset = value;
                TimeOffsetChanged.Raise();
                _userTimeOffsetChangedEvent.ForEachListener(l => l.OnUserTimeOffsetChanged());
            }
        }

        private void UserTimeOffsetStorageUpdated()
        {
            TimeOffsetChanged.Raise();
            _userTimeOffsetChangedEvent.ForEachListener(l => l.OnUserTimeOffsetChanged());
        }

        public DateTime UtcToUserTime(DateTime utcTime)
        {
            return UtcToUserTime(utcTime, UserTimeOffset);
        }

        private static DateTime UtcToUserTime(DateTime utcTime, TimeSpan userTimeOffset)
        {
            // DateTime.MinValue passes through unchanged, so an unset time stays recognisable.
            // Otherwise the offset is added: with an offset of +3h, 10:00 UTC becomes 13:00.
            if(utcTime == DateTime.MinValue)
            {
                return utcTime;
            }

            return utcTime.Add(userTimeOffset);
        }

        public DateTime UserTimeToUtc(DateTime userTime)
        {
            if(userTime == DateTime.MinValue)
            {
                // Same MinValue rule as the UTC-to-user direction; otherwise the offset is
                // subtracted, turning 13:00 user time back into 10:00 UTC at +3h.
                return userTime;
            }

            return userTime.Subtract(UserTimeOffset);
        }

        public void Dispose()
        {
            _userTimeOffsetStorage.Updated -= UserTimeOffsetStorageUpdated;
        }
    }
}
