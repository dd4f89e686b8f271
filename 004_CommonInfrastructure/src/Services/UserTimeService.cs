/*
 * Gives one object for server time and for the user's time offset by forwarding to two services,
 * and adds the user's current time on top. Readiness comes from the time service through the base
 * wrapper.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Application.Settings;
using Common.Domain.Time;
using Common.Domain.User;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Infrastructure.Services
{
    [Export(InstanceKind.Single, typeof(IUserTimeService))]
    public sealed class UserTimeService : ReadyStatusWrapper, IUserTimeService
    {
        private readonly ITimeService _timeService;
        private readonly IUserTimeOffsetService _userTimeOffsetService;

        public UserTimeService(ITimeService timeService, IUserTimeOffsetService userTimeOffsetService) : base(timeService)
        {
            _timeService = timeService;
            _userTimeOffsetService = userTimeOffsetService;
        }

        #region Implementation of ITimeService

        public DateTime? Future => _timeService.Future;
        public DateTime? ServerUtcNow => _timeService.ServerUtcNow;
        public DateTime? GetServerNowInTimeZone(TimeZoneInfo timeZoneInfo) => _timeService.GetServerNowInTimeZone(timeZoneInfo);

        #endregion

        #region Implementation of IUserTimeOffsetService

        /// <summary>
        /// Event and property calls pass straight through, so listeners and the offset value live
        /// in the offset service, not here.
        /// </summary>
        public Domain.Application.Events.IEvent<IUserTimeOffsetChangedEventListener> UserTimeOffsetChangedEvent => _userTimeOffsetService.UserTimeOffsetChangedEvent;

        public TimeSpan UserTimeOffset
        {
            get => _userTimeOffsetService.UserTimeOffset;
            set => _userTimeOffsetService.UserTimeOffset = value;
        }

        /// <summary>
        /// The add and remove accessors attach handlers directly to the offset service's event, so
        /// this class never raises the event itself.
        /// </summary>
        public event Action TimeOffsetChanged
        {
            add => _userTimeOffsetService.TimeOffsetChanged += value;
            remove => _userTimeOffsetService.TimeOffsetChanged -= value;
        }

        public TimeSpan LocalMachineTimeOffset => _userTimeOffsetService.LocalMachineTimeOffset;

        public DateTime UserTimeToUtc(DateTime userTime) => _userTimeOffsetService.UserTimeToUtc(userTime);

        public DateTime UtcToUserTime(DateTime utcTime) => _userTimeOffsetService.UtcToUserTime(utcTime);

        #endregion

        #region Implementation of IUserTimeService

        /// <summary>
        /// This is server UTC time plus the user offset, and it is null while the server time is
        /// unknown. Example: 12:00 UTC on the server with a +03:00 offset gives 15:00.
        /// </summary>
        public DateTime? UserNow => ServerUtcNow?.Add(_userTimeOffsetService.UserTimeOffset);

        #endregion
    }
}
