/*
 * Defines the user time-offset service and its listener. The offset is settable, and a change is
 * announced both through an Action event and through a listener event. Times convert between user
 * time and UTC.
 */
using System;
using Common.Domain.Application.Events;

namespace Common.Domain.User
{
    public interface IUserTimeOffsetChangedEventListener
    {
        void OnUserTimeOffsetChanged();
    }

    public interface IUserTimeOffsetService
    {
        TimeSpan UserTimeOffset { get; set; }
        TimeSpan LocalMachineTimeOffset { get; }

        event Action TimeOffsetChanged;

        IEvent<IUserTimeOffsetChangedEventListener> UserTimeOffsetChangedEvent { get; }

        DateTime UserTimeToUtc(DateTime userTime);
        DateTime UtcToUserTime(DateTime utcTime);
    }
}
