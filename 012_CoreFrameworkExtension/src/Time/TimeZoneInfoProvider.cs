using System;

namespace Core.Framework.Extension.Time
{
	public class TimeZoneInfoProvider : ITimeZoneInfoProvider
	{
		/// <summary>
		/// Windows names the zone "Eastern Standard Time", other systems "America/New_York".
		/// </summary>
		private static readonly string[] NewYorkTimeZoneIds = { "Eastern Standard Time", "America/New_York" };

		public string LocalComputerTimeZone => TimeZoneInfo.Local.Id;

		/// <summary>
		/// The system time zone with this id; throws for a null or unknown id.
		/// </summary>
		public static TimeZoneInfo FindSystemTimeZoneById(string id)
		{
			return TimeZoneInfo.FindSystemTimeZoneById(id);
		}

		/// <summary>
		/// The New York zone under whichever id this system knows; TimeZoneNotFoundException when it
		/// knows neither.
		/// </summary>
		public static TimeZoneInfo GetEstOrNewYorkTimeZone()
		{
			foreach (var id in NewYorkTimeZoneIds)
			{
				if (TimeZoneInfo.TryFindSystemTimeZoneById(id, out var timeZone))
				{
					return timeZone;
				}
			}

			throw new TimeZoneNotFoundException("Neither 'Eastern Standard Time' nor 'America/New_York' is known to this system");
		}
	}
}
