using System;

namespace Core.Framework.Extension.Time
{
	public static class DateTimeMonthExtensions
	{
		/// <summary>
		/// The number of days in the dateTime's month, e.g. 29 for any day of February 2024.
		/// </summary>
		public static int GetDaysInMonth(this DateTime dateTime)
		{
			return DateTime.DaysInMonth(dateTime.Year, dateTime.Month);
		}
	}
}
