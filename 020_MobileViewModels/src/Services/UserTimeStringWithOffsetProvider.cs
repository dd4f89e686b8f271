/*
 * Formats a UTC time as a user-time string followed by an offset postfix. Readiness comes from the
 * base wrapper built around the user time service, and Get throws until that is ready.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Time;
using Common.ViewModels.UserTimeOffset;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Services
{
	[Export(InstanceKind.Single, typeof(IUserTimeStringWithOffsetProvider))]
	public class UserTimeStringWithOffsetProvider : ReadyStatusWrapper, IUserTimeStringWithOffsetProvider
	{
		private readonly IUserTimeService _userTimeService;
		private readonly IUserOffsetPostfixService _userOffsetPostfixService;

		public UserTimeStringWithOffsetProvider(IUserTimeService userTimeService,
			IUserOffsetPostfixService userOffsetPostfixService) : base(userTimeService)
		{
			_userTimeService = userTimeService;
			_userOffsetPostfixService = userOffsetPostfixService;
		}

		// mobile does not have culture-specific format date-time functionality, only this hardcoded 'format'
		public string Get(DateTime utcDateTime, string format)
		{            
			if (!IsReady)
				throw new InvalidOperationException(nameof(UserTimeStringWithOffsetProvider) + " is not Ready");

			var userDateTime = _userTimeService.UtcToUserTime(utcDateTime);
			// The format parameter is not used; every string is day/month/year with 24-hour hours
			// and minutes. In a custom format, '/' is replaced by the current culture's date
			// separator.
			const string mobileFormat = "dd/MM/yyyy HH:mm";
			var str = userDateTime.ToString(mobileFormat);
			// The postfix is appended after formatting, so it is not affected by the culture.
			str = _userOffsetPostfixService.AddOffsetPostfix(str);
			return str;
		}
	}
}
