/*
 * Translates between DayOfWeek and its localized short name in both directions, using one static
 * lookup table shared by every call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MvvmCross.Platform.Converters;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Converters
{
	public class DayOfWeekConverter : MvxValueConverter<DayOfWeek, string>
	{
		/// <summary>
		/// Built once, when the type is first used, so the localized strings are read at that
		/// moment and kept afterwards.
		/// </summary>
		private static readonly IDictionary<DayOfWeek, string> _mappingDictionary = new Dictionary<DayOfWeek, string>
		{
			{ DayOfWeek.Monday, MobileStrings.MondayShortName },
			{ DayOfWeek.Tuesday, MobileStrings.TuesdayShortName },
			{ DayOfWeek.Wednesday, MobileStrings.WednesdayShortName },
			{ DayOfWeek.Thursday, MobileStrings.ThursdayShortName },
			{ DayOfWeek.Friday, MobileStrings.FridayShortName },
			{ DayOfWeek.Saturday, MobileStrings.SaturdayShortName },
			{ DayOfWeek.Sunday, MobileStrings.SundayShortName },
		};

		protected override string Convert(DayOfWeek value, Type targetType, object parameter, CultureInfo culture)
		{
			// A value outside the seven defined days throws KeyNotFoundException.
			return _mappingDictionary[value];
		}

		protected override DayOfWeek ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
		{
			// Reverse lookup by linear search over the seven entries; a string matching no short
			// name, including null, throws InvalidOperationException from First.
			return _mappingDictionary.First(kvp => kvp.Value == value).Key;
		}

		public static readonly DayOfWeekConverter Instance = new DayOfWeekConverter();
	}
}
