/*
 * Looks up a TimeZoneInfo by its id and lists the system time zones.
 */
using System;
using System.Collections.Generic;

namespace Core.Framework.Extension.Time
{
	public interface ITimeZoneService
	{
		TimeZoneInfo GetTimeZoneInfoById(string timeZoneId);
		IEnumerable<TimeZoneInfo> GetSystemTimeZones();
	}
}
