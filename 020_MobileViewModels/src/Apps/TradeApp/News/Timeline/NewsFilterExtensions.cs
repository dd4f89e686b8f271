/*
 * Maps each date time filter to its localized label for the filter dialog and the news screens.
 */
using Common.Domain.EconomicCalendar.TimeFilter;
using Mobile.LocalizedStrings;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.News.Timeline
{
	public static class NewsFilterExtensions
	{
		public static string ToDisplayName(this DateTimeFilter dateTimeFilter)
		{
			switch (dateTimeFilter)
			{
				case DateTimeFilter.All:
					return MobileStrings.AllEvents;
				case DateTimeFilter.LastWeek:
					return MobileStrings.LastWeek;
				case DateTimeFilter.Yesterday:
					return MobileStrings.Yesterday;
				case DateTimeFilter.Today:
					return MobileStrings.Today;
				case DateTimeFilter.Tomorrow:
					return MobileStrings.Tomorrow;
				case DateTimeFilter.ThisWeek:
					return MobileStrings.ThisWeek;
				case DateTimeFilter.NextWeek:
					return MobileStrings.NextWeek;
				// Any other value throws, TodayAndTomorrow included. The dialog service has to
				// keep that value out of its choices, or formatting its label would throw.
				default:
					throw new ArgumentOutOfRangeException(nameof(dateTimeFilter), dateTimeFilter, null);
			}
		}
	}
}
