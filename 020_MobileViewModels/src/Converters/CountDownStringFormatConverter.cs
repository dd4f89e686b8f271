/*
 * Formats a remaining time span with a composite format string passed as the binding parameter.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class CountDownStringFormatConverter : IMvxValueConverter
	{
		private CountDownStringFormatConverter()
		{
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null or non-TimeSpan value becomes TimeSpan.Zero, so every placeholder shows 0.
			var ts = (value as TimeSpan?).GetValueOrDefault();
			// Placeholders are {0} days, {1} hours, {2} minutes, {3} seconds: 1 d 2 h 3 m 4 s with
			// "{0}d {1:00}:{2:00}" gives "1d 02:03"; a missing parameter gives empty text.
			return string.Format(parameter as string ?? string.Empty, ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		public static readonly CountDownStringFormatConverter Instance = new CountDownStringFormatConverter();
	}
}
