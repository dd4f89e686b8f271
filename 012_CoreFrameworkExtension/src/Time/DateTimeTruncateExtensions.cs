using System;

namespace Core.Framework.Extension.Time
{
	/// <summary>
	/// Drops the smaller units; the Kind is kept.
	/// </summary>
	public static class DateTimeTruncateExtensions
	{
		public static DateTime TruncateToMilliseconds(this DateTime dateTime)
		{
			return Truncate(dateTime, TimeSpan.TicksPerMillisecond);
		}

		public static DateTime TruncateToMinutes(this DateTime dateTime)
		{
			return Truncate(dateTime, TimeSpan.TicksPerMinute);
		}

		/// <summary>
		/// The first moment of the dateTime's month.
		/// </summary>
		public static DateTime TruncateToMonth(this DateTime dateTime)
		{
			return new DateTime(dateTime.Year, dateTime.Month, 1, 0, 0, 0, dateTime.Kind);
		}

		private static DateTime Truncate(DateTime dateTime, long ticksPerUnit)
		{
			return new DateTime(dateTime.Ticks - dateTime.Ticks % ticksPerUnit, dateTime.Kind);
		}
	}
}
