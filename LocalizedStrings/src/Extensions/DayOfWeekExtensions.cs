using System;

namespace Mobile.LocalizedStrings.Extensions
{
    public static class DayOfWeekExtensions
    {
        /// <summary>
        /// The English name of the day, e.g. "Wednesday".
        /// </summary>
        public static string ToLocalizedString(this DayOfWeek dayOfWeek)
        {
            return dayOfWeek.ToString();
        }
    }
}
