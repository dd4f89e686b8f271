/*
 * Formats a bound value with the parameter's composite format, but shows a hyphen when the value
 * is null or a zero int or decimal.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class StringFormatWithZeroToDashConverter : IMvxValueConverter
	{
		private StringFormatWithZeroToDashConverter()
		{
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var format = parameter as string;
			// The format is checked first, so a missing parameter yields empty text even for a
			// zero value.
			if (format == null)
				return string.Empty;

			return Convert(format, value);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		private static string Convert(string format, object value)
		{
			switch (value)
			{
				case null:
				case int integer when integer == 0:
				// Only int and decimal zeros are caught, so a zero double or long is still
				// formatted; decimal 0.00m equals 0 and also shows as a hyphen.
				case decimal dectimal when dectimal == 0:
					return "-";
				default:
					return string.Format(format, value);
			}
		}

		public static readonly StringFormatWithZeroToDashConverter Instance = new StringFormatWithZeroToDashConverter();
	}
}
