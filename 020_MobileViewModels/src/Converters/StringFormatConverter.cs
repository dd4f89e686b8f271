/*
 * Formats a bound value with a composite format string given as the binding parameter; the static
 * Convert offers the same formatting to other code.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class StringFormatConverter : IMvxValueConverter
	{
		private StringFormatConverter()
		{
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var format = parameter as string;
			// Without a string parameter there is no format, so the result is empty.
			if (format == null)
				return string.Empty;

			return Convert(format, value);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The value fills {0}: "Total: {0:N2}" with 3.5 gives "Total: 3.50" under en-US, and a
		/// malformed format throws FormatException.
		/// </summary>
		public static string Convert(string format, object value) => string.Format(format, value);

		public static readonly StringFormatConverter Instance = new StringFormatConverter();
	}
}
