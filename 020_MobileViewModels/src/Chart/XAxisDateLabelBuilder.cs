/*
 * Formats dates for x-axis labels, either in full with the user's UTC offset or in a short form
 * with time of day.
 */
using System;
using System.Text;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Chart
{
    public class XAxisDateLabelBuilder
    {
        public string FormatDate(DateTime currentDate, DateTime? prevDate, TimeSpan userTimeOffset)
        {
            // Without a previous label date, the full date and the user's offset are shown.
            // Otherwise the label is the day, the abbreviated month and the 24-hour time.
            if (prevDate == null)
            {
                return currentDate.ToString("dd MMM yyyy, UTC" + userTimeOffset.GetFormattedOffset());
            }

            var stringBuilder = new StringBuilder();

            stringBuilder.Append(currentDate.ToString("dd"));
            stringBuilder.Append(" ");
            stringBuilder.Append(currentDate.ToString("MMM"));
            stringBuilder.Append(" ");
            stringBuilder.Append(currentDate.ToString("HH:mm"));

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Static form with no offset and no time: day, abbreviated month and year only.
        /// </summary>
        public static string FormatDate(DateTime currentDate)
        {
            return currentDate.ToString("dd MMM yyyy");
        }
    }
}
