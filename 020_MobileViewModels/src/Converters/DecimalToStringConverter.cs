/*
 * Formats nullable decimals for display and parses text back, with an optional composite format
 * passed as the binding parameter.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class DecimalToStringConverter : MvxValueConverter<decimal?, string>
	{
		private DecimalToStringConverter()
		{
		}

		public static string Convert(decimal? value, string format = null)
		{
			if (value == null)
				return string.Empty;

			if (string.IsNullOrEmpty(format))
				return value.ToString();

			// The format must be composite: "{0:N2}" turns 1234.5 into "1,234.50" under en-US,
			// while a bare "N2" would print just that literal text.
			return string.Format(format, value);
		}

		protected override string Convert(decimal? value, Type targetType, object parameter, CultureInfo culture)
		{
			var format = parameter as string;
			// A non-string parameter counts as no format.
			return format != null ? Convert(value, format) : Convert(value);
		}

		protected override decimal? ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
		{
			decimal converted;
			// Parses with the current culture; null, empty or malformed text gives null instead of
			// throwing.
			if (decimal.TryParse(value, out converted))
				return converted;

			return null;
		}

		public static readonly DecimalToStringConverter Instance = new DecimalToStringConverter();
	}
}
