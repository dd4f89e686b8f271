/*
 * Gives the current time from the server, falling back to the local clock while the server
 * repository has no value. The subclass adds user time offsets by forwarding to
 * IUserTimeOffsetService.
 */
using System;
using Common.Domain.Time;
using Common.Domain.User;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Time
{
	[Export(InstanceKind.Single, typeof(IObsoleteTimeService))]
	public class ObsoleteTimeService : IObsoleteTimeService
	{
		private readonly ILocalTimeService _localTimeService;
		/// <summary>
		/// Lazy defers resolving the repository until a time property is first read.
		/// </summary>
		private readonly Lazy<IServerDateTimeRepository> _serverDateTimeRepository;

		public ObsoleteTimeService(ILocalTimeService localTimeService, Lazy<IServerDateTimeRepository> serverDateTimeRepository)
		{
			_localTimeService = localTimeService;
			_serverDateTimeRepository = serverDateTimeRepository;
		}

		/// <summary>
		/// Future is derived from ServerUtcNow, so it also falls back to local time when server
		/// time is missing.
		/// </summary>
		public DateTime Future => ServerUtcNow.AddDays(7);

		/// <summary>
		/// Each read queries the repository again, so the value can switch between server time and
		/// local time.
		/// </summary>
		public DateTime ServerUtcNow => _serverDateTimeRepository.Value.Now ?? _localTimeService.LocalUtcNow;

		public bool IsServerTimeAvailable => _serverDateTimeRepository.Value.Now != null;

		public DateTime GetServerNowInTimeZone(TimeZoneInfo timeZoneInfo)
		{
			// The value is always treated as UTC, including when it came from the local fallback.
			return ServerUtcNow.ConvertTime(TimeZoneInfo.Utc, timeZoneInfo);
		}
	}
	
	[Export(InstanceKind.Single, typeof(IObsoleteUserTimeService))]
	public sealed class ObsoleteUserTimeService : ObsoleteTimeService, IObsoleteUserTimeService
	{
		private readonly IUserTimeOffsetService _userTimeOffsetService;

		public ObsoleteUserTimeService(
			ILocalTimeService localTimeService, 
			Lazy<IServerDateTimeRepository> serverDateTimeRepository, 
			IUserTimeOffsetService userTimeOffsetService) : base(localTimeService, serverDateTimeRepository)
		{
			_userTimeOffsetService = userTimeOffsetService;
		}
		
		/// <summary>
		/// Handlers are attached directly to the offset service, so removing one needs the same
		/// delegate that was added.
		/// </summary>
		public event Action TimeOffsetChanged
		{
			add { _userTimeOffsetService.TimeOffsetChanged += value; }
			remove { _userTimeOffsetService.TimeOffsetChanged -= value; }
		}

		public Common.Domain.Application.Events.IEvent<IUserTimeOffsetChangedEventListener> UserTimeOffsetChangedEvent => _userTimeOffsetService.UserTimeOffsetChangedEvent;

		public TimeSpan UserTimeOffset
		{
			get => _userTimeOffsetService.UserTimeOffset;
			set => _userTimeOffsetService.UserTimeOffset = value;
		}

		public TimeSpan LocalMachineTimeOffset => _userTimeOffsetService.LocalMachineTimeOffset;

		/// <summary>
		/// Example: a ServerUtcNow of 12:00 with a three-hour offset gives 15:00. Conversions of
		/// other times go to the offset service instead.
		/// </summary>
		public DateTime UserNow => ServerUtcNow.Add(_userTimeOffsetService.UserTimeOffset);

		public DateTime UtcToUserTime(DateTime utcTime)
		{
			return _userTimeOffsetService.UtcToUserTime(utcTime);
		}

		public DateTime UserTimeToUtc(DateTime userTime)
		{
			return _userTimeOffsetService.UserTimeToUtc(userTime);
		}
	}
}
