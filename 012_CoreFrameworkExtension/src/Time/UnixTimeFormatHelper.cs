using System;

namespace Core.Framework.Extension.Time
{
	/// <summary>
	/// Unix time, counted from Min (1970-01-01 00:00 UTC). Times read from it are UTC; a Local time
	/// given to it is turned to UTC first, any other is taken as UTC.
	/// </summary>
	public static class UnixTimeFormatHelper
	{
		public static readonly DateTime Min = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		public static readonly DateTime Max = DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);

		public static DateTime GetDateTimeFromMilliseconds(this long milliseconds)
		{
			return Min.AddMilliseconds(milliseconds);
		}

		/// <summary>
		/// Null when the value is not specified, for optional fields read together with their
		/// ShouldSerialize flag.
		/// </summary>
		public static DateTime? GetDateTimeFromMilliseconds(long milliseconds, bool isSpecified)
		{
			return isSpecified ? GetDateTimeFromMilliseconds(milliseconds) : (DateTime?)null;
		}

		public static DateTime GetDateTimeFromMinutes(long minutes)
		{
			return Min.AddMinutes(minutes);
		}

		/// <summary>
		/// Whole milliseconds; a part of a millisecond is dropped.
		/// </summary>
		public static long GetTotalMillisecondsFrom1970(this DateTime dateTime)
		{
			var utc = dateTime.Kind == DateTimeKind.Local ? dateTime.ToUniversalTime() : dateTime;
			return (utc.Ticks - Min.Ticks) / TimeSpan.TicksPerMillisecond;
		}

		public static DateTime GetDateTimeFromSeconds(this long seconds)
		{
			return Min.AddSeconds(seconds);
		}

		/// <summary>
		/// Whole seconds; a part of a second is dropped.
		/// </summary>
		public static long GetTotalSecondsFrom1970(this DateTime dateTime)
		{
			var utc = dateTime.Kind == DateTimeKind.Local ? dateTime.ToUniversalTime() : dateTime;
			return (utc.Ticks - Min.Ticks) / TimeSpan.TicksPerSecond;
		}

		/// <summary>
		/// The time clamped to the range from Min to Max, which Unix time can hold.
		/// </summary>
		public static DateTime CorrectMinMaxUnixDateTime(DateTime dateTime)
		{
			if (dateTime < Min)
				return Min;

			return dateTime > Max ? Max : dateTime;
		}
	}
}
